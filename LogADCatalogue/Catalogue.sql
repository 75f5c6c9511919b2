-- Base catalogue : les tables et les colonnes que lisent et écrivent LogADCatalogue (003)
-- et LogCataloguePersistance (007), AccesBaseCatalogue compris.
-- Les types suivent les conversions du code (Mono.Data.Sqlite rend chaque valeur selon le type déclaré) :
-- SMALLINT -> short, INT -> int, REAL -> float, DOUBLE -> double, VARCHAR -> string.

-- Identité de la base (AccesBaseCatalogue)
CREATE TABLE Info (
	szCountry VARCHAR(50),
	szLanguage VARCHAR(50),
	szSoftware VARCHAR(50),
	szVersion VARCHAR(50)
);

CREATE TABLE Pays_Version (
	szVersion VARCHAR(50)
);

-- Arbre du catalogue
CREATE TABLE Catalog (
	nIdCat SMALLINT,
	szCatName VARCHAR(255),
	szCatLabel VARCHAR(255),
	fVersion REAL,
	szPaperCat VARCHAR(255),
	lCatType INT,
	szProviderName VARCHAR(255)
);

CREATE TABLE Categ (
	nIdCateg SMALLINT,
	szCategName VARCHAR(255),
	szCategLabel VARCHAR(255),
	nCategType SMALLINT
);

CREATE TABLE Family (
	nIdFamily SMALLINT,
	szFamilyName VARCHAR(255)
);

CREATE TABLE Model (
	nIdModel SMALLINT,
	szModelName VARCHAR(255),
	szModelLabel VARCHAR(255),
	szUnitLabel VARCHAR(255),
	lModelType INT,
	nModelSpecialType SMALLINT,
	szFormat VARCHAR(255),
	nColumnWidth SMALLINT,
	szModelTable VARCHAR(255)
);

-- Références et leurs données
CREATE TABLE Ref (
	nIdRef SMALLINT,
	szRef VARCHAR(255),
	szLocalRef VARCHAR(255),
	szRefLabel VARCHAR(255),
	lRefEan INT,
	lRefEanBase INT,
	nIdBehGrp SMALLINT,
	nIdBehFamPro SMALLINT,
	nIdCateg SMALLINT,
	nNbPackage SMALLINT,
	szPictureFileName VARCHAR(255),
	nSalesPrice DOUBLE,
	nUnit SMALLINT,
	nRefType SMALLINT,
	nIdCat SMALLINT,
	szDrawingFileName VARCHAR(255),
	nIdSisterRef SMALLINT,
	szImageFileName VARCHAR(255),
	nNbHalfModules SMALLINT,
	nIdFamily SMALLINT
);

CREATE TABLE DatLong_1 (
	nIdRef SMALLINT,
	nIdModel SMALLINT,
	-- aucun code ne l'écrit : INT, comme les autres colonnes "l" (lCatType, lModelType, lRefEan) ; 007 le lit (long)(int),
	-- 003 le lisait (long), un INT ne se déballe pas ainsi : c'était la coquille, 003 lit désormais (long)(int) lui aussi
	lValue INT
);

CREATE TABLE DatReal_1 (
	nIdRef SMALLINT,
	nIdModel SMALLINT,
	fValue REAL
);

CREATE TABLE DatSmall_1 (
	nIdRef SMALLINT,
	nIdModel SMALLINT,
	nValue SMALLINT
);

CREATE TABLE DatString_1 (
	nIdRef SMALLINT,
	nIdModel SMALLINT,
	szValue VARCHAR(255)
);

CREATE TABLE DatLstReal_1 (
	nIdRef SMALLINT,
	nIdModel SMALLINT,
	fValue1 REAL,
	fValue2 REAL,
	fValue3 REAL,
	szOther VARCHAR(255)
);

CREATE TABLE DatLstSmall_1 (
	nIdRef SMALLINT,
	nIdModel SMALLINT,
	nValue1 SMALLINT,
	nValue2 SMALLINT,
	nValue3 SMALLINT,
	szOther VARCHAR(255)
);

CREATE TABLE DatLstString_1 (
	nIdRef SMALLINT,
	nIdModel SMALLINT,
	szValue1 VARCHAR(255),
	szValue2 VARCHAR(255),
	szValue3 VARCHAR(255),
	szOther VARCHAR(255)
);

CREATE TABLE Codification (
	nIdCode SMALLINT,
	nCode SMALLINT,
	szCodeName VARCHAR(255),
	szCodeLabel VARCHAR(255),
	nTypePicto SMALLINT,
	nIdPicto SMALLINT
);

CREATE TABLE Custom (
	Cle VARCHAR(255),
	Valeur VARCHAR(255)
);

CREATE TABLE SisterRef (
	nIdSisterRef SMALLINT,
	szSisterRefName VARCHAR(255),
	szSisterRefLabel VARCHAR(255)
);

CREATE TABLE TechDoc (
	nIdTechDoc SMALLINT,
	szDocName VARCHAR(255),
	szDocLabel VARCHAR(255),
	nDocType SMALLINT,
	szDocFileName VARCHAR(255),
	szProviderName VARCHAR(255)
);

CREATE TABLE TechDocRef (
	nIdTechDoc SMALLINT,
	nIdRef SMALLINT
);

CREATE TABLE PictoStructureUT (
	nIdPicto SMALLINT,
	szPictoName VARCHAR(255),
	szPictolabel VARCHAR(255),
	szPictoFileName VARCHAR(255),
	nType SMALLINT,
	nOrder SMALLINT
);

CREATE TABLE SymbolNew (
	nIdSymbolNew SMALLINT,
	szSymbolNewName VARCHAR(255),
	szSymbolNewLabel VARCHAR(255),
	nType SMALLINT,
	szPictureSymbolNewFileName VARCHAR(255)
);

CREATE TABLE LienSymbolNewRef (
	nIdSymbolNew SMALLINT,
	nIdRef SMALLINT
);

CREATE TABLE RefGrp (
	nIdRefGrp SMALLINT,
	szRefGrpName VARCHAR(255),
	nMountType SMALLINT,
	szPanelName VARCHAR(255)
);

CREATE TABLE RefGrpPanels (
	nIdRefGrp SMALLINT,
	szPanelName VARCHAR(255),
	nOrder SMALLINT
);

CREATE TABLE FindRefGrp (
	nIdRefGrp SMALLINT,
	nIdSisterRef SMALLINT,
	nNbRefsInGrp SMALLINT
);

-- Gammes et finitions
CREATE TABLE MountTypeUT (
	nIdMountType SMALLINT,
	szMountTypeName VARCHAR(255),
	szMountTypeLabel VARCHAR(255),
	nOrder SMALLINT
);

CREATE TABLE GammeUT (
	nIdGamme SMALLINT,
	szGammeName VARCHAR(255),
	szGammeLabel VARCHAR(255),
	nIdMountType SMALLINT,
	szPictureGammeFileName VARCHAR(255),
	szDescGammeFileName VARCHAR(255),
	nType SMALLINT,
	nOrder SMALLINT
);

CREATE TABLE DesignPUT (
	nIdDesignP SMALLINT,
	szDesignPName VARCHAR(255),
	szDesignPLabel VARCHAR(255),
	nIdGamme SMALLINT,
	szPictureDesignPFileName VARCHAR(255),
	szDescDesignPFileName VARCHAR(255),
	nType SMALLINT,
	nOrder SMALLINT
);

CREATE TABLE CouleurBase (
	nIdCouleurBase SMALLINT,
	szCouleurBaseName VARCHAR(255),
	szCouleurBaseLabel VARCHAR(255)
);

CREATE TABLE CouleurUT (
	nIdCouleur SMALLINT,
	nIdCouleurBase SMALLINT,
	nIdGamme SMALLINT,
	nIdMatiere SMALLINT,
	nIdDesignP SMALLINT,
	szPictureFileName VARCHAR(255),
	nIdCouleurWellavioDefaut SMALLINT,
	nType SMALLINT,
	nOrder SMALLINT
);

CREATE TABLE MatiereUT (
	nIdMatiere SMALLINT,
	szMatiereName VARCHAR(255),
	szMatiereLabel VARCHAR(255),
	nIdGamme SMALLINT,
	szPictureMatiereFileName VARCHAR(255),
	szDescMatiereFileName VARCHAR(255),
	nType SMALLINT,
	nOrder SMALLINT
);

CREATE TABLE FinitionUT (
	nIdFinition SMALLINT,
	szFinitionName VARCHAR(255),
	szFinitionLabel VARCHAR(255),
	nIdGamme SMALLINT,
	nIdMatiere SMALLINT,
	szPictureFinitionFileName VARCHAR(255),
	szDescFinitionFileName VARCHAR(255),
	nIdCouleurPlaque SMALLINT,
	nIdCouleurEnjoliveur SMALLINT,
	nIdCouleurInsert SMALLINT,
	nIdFinitionWellavioDefaut SMALLINT,
	nType SMALLINT,
	nOrder SMALLINT
);

CREATE TABLE LienGammeRefUT (
	nIdGamme SMALLINT,
	nIdRef SMALLINT
);

-- Fonctions et leurs liens
CREATE TABLE FonctionUT (
	nIdFonction SMALLINT,
	szFonctionName VARCHAR(255),
	szFonctionLabel VARCHAR(255),
	nType SMALLINT,
	szFonctionLabel2 VARCHAR(255),
	nTypeSupportFixation SMALLINT,
	nIdSymbolNew SMALLINT
);

CREATE TABLE FonctionTreeUT (
	nIdFonctionTree SMALLINT,
	nIdParent SMALLINT,
	nLevel SMALLINT,
	nOrder SMALLINT,
	nIdFonction SMALLINT,
	szValue VARCHAR(255),
	nType SMALLINT,
	szFonctionTreeName VARCHAR(255),
	nOrder2 SMALLINT
);

CREATE TABLE Fonction1Plus1UT (
	nIdFonction1Plus1UT SMALLINT,
	nIdFonctionPos1 SMALLINT,
	nIdFonctionPos2 SMALLINT,
	nIdFonctionPlaque SMALLINT
);

CREATE TABLE LienGammeFonctionUT (
	nIdFonction SMALLINT,
	nIdGamme SMALLINT,
	szNoticeFileName VARCHAR(255),
	szSchemaFileName VARCHAR(255),
	szPictureFonctionFileName VARCHAR(255),
	szDescTechnique VARCHAR(255),
	nFonctionCombinaison SMALLINT,
	nTypeFormeMecanisme SMALLINT
);

CREATE TABLE LienGammeFonctionCouleurUT (
	nIdFonction SMALLINT,
	nIdGamme SMALLINT,
	nIdCouleurBase SMALLINT,
	SzPictureFonctGamCoulFileName1 VARCHAR(255),
	SzPictureFonctGamCoulFileName2 VARCHAR(255),
	SzPictureFonctGamCoulFileName3 VARCHAR(255)
);

CREATE TABLE LienFonctionCouleurRefUT (
	ID SMALLINT,
	IdFonction SMALLINT,
	IdGamme SMALLINT,
	IdCouleurBase SMALLINT,
	IdDesignPl SMALLINT,
	IdRefPrincipale SMALLINT,
	nIdLienTypeAppMontageGamme SMALLINT,
	nTypeChoixRosette SMALLINT
);

CREATE TABLE LienFonctionCouleurAccessoireUT (
	ID SMALLINT,
	IdAccessoire SMALLINT
);

CREATE TABLE LienFonctionRefWellavio (
	nId SMALLINT,
	nIdFonction SMALLINT,
	nIdRefPrincipale SMALLINT,
	nNbMaxfonctionRef SMALLINT,
	nType SMALLINT
);

CREATE TABLE LienFonctionRefAccessoireWellavio (
	nId SMALLINT,
	nIdAccessoire SMALLINT
);

-- Arbres de recherche
CREATE TABLE RechercheTree (
	nIdRechercheTree SMALLINT,
	nIdParent SMALLINT,
	nLevel SMALLINT,
	nType SMALLINT,
	szValue VARCHAR(255)
);

CREATE TABLE LienRechercheTreeRef (
	nIdRechercheTree SMALLINT,
	nIdRef SMALLINT
);

CREATE TABLE LienRechercheTreeModel (
	nIdRechercheTree SMALLINT,
	nIdModel SMALLINT,
	nOrder SMALLINT
);

-- Unités de montage (UT)
CREATE TABLE TypeAppareilUT (
	nIdTypeAppareil SMALLINT,
	szTypeAppareilName VARCHAR(255),
	szTypeAppareilLabel VARCHAR(255),
	nType SMALLINT,
	nOrder SMALLINT
);

CREATE TABLE MontageAppUT (
	nIdMontageApp SMALLINT,
	szMontageAppName VARCHAR(255),
	szMontageAppLabel VARCHAR(255),
	nType SMALLINT,
	nOrder SMALLINT,
	nTypeMontage SMALLINT
);

CREATE TABLE LienMontageAppGammeUT (
	nIdLienMontageAppGamme SMALLINT,
	nIdMontageApp SMALLINT,
	nIdGamme SMALLINT,
	szPictureMontageFileName VARCHAR(255)
);

CREATE TABLE LienTypeAppMontageGammeUT (
	nIdLienTypeAppMontageGamme SMALLINT,
	nIdLienMontageAppGamme SMALLINT,
	nIdTypeAppareil SMALLINT,
	szPictureTypeAppFileName VARCHAR(255)
);

CREATE TABLE RegleCombinaisonUT (
	nIdRegleCombinaison SMALLINT,
	nTypeRegle SMALLINT,
	nValueL1C1 SMALLINT,
	nValueL1C2 SMALLINT,
	nValueL1C3 SMALLINT,
	nValueL1C4 SMALLINT,
	nValueL2C1 SMALLINT,
	nValueL2C2 SMALLINT,
	nValueL2C3 SMALLINT,
	nValueL2C4 SMALLINT,
	nValueL3C1 SMALLINT,
	nValueL3C2 SMALLINT,
	nValueL3C3 SMALLINT,
	nValueL3C4 SMALLINT,
	nValueL4C1 SMALLINT,
	nValueL4C2 SMALLINT,
	nValueL4C3 SMALLINT,
	nValueL4C4 SMALLINT,
	nIdRef SMALLINT,
	nCodeCaracFixaLDT SMALLINT,
	nIdLienTypeAppMontageGamme SMALLINT,
	nTypePlaque SMALLINT
);

-- Comportements
CREATE TABLE Behav (
	nIdBehav SMALLINT,
	szBehavName VARCHAR(255),
	szBehavLabel VARCHAR(255),
	nNature SMALLINT,
	nType SMALLINT
);

CREATE TABLE BehFam (
	nIdBehFam SMALLINT,
	szBehFamName VARCHAR(255),
	szBehFamLabel VARCHAR(255),
	nIdBehMain SMALLINT
);

CREATE TABLE BehGrp (
	nIdBehGrp SMALLINT,
	szBehGrpName VARCHAR(255),
	szBehGrpLabel VARCHAR(255)
);

CREATE TABLE BehTerm (
	nIdBehGrp SMALLINT,
	nOrder SMALLINT,
	szTerminal VARCHAR(255),
	nIdBehav SMALLINT,
	nUsage SMALLINT
);

CREATE TABLE BehFamRule (
	nIdBehFam SMALLINT,
	nIdBehRule SMALLINT,
	nRuleType SMALLINT,
	nIdBehav1 SMALLINT,
	nIdBehav2 SMALLINT,
	nIdBehav3 SMALLINT,
	nIdBehav4 SMALLINT,
	nIdBehav5 SMALLINT,
	nQte SMALLINT
);

CREATE TABLE BehFamAccess (
	nIdBehFam SMALLINT,
	nIdRef SMALLINT
);

CREATE TABLE BehFamComp (
	nIdBehFam SMALLINT,
	nIdBehav SMALLINT,
	nQte SMALLINT
);

-- Jeux de barres, câbles et fusibles
CREATE TABLE BusBar (
	idBusBar SMALLINT,
	sysType SMALLINT,
	barMounting SMALLINT,
	heightBar SMALLINT,
	widthBar SMALLINT,
	poleNumber SMALLINT,
	entraxe SMALLINT,
	barByPole SMALLINT,
	intensity SMALLINT,
	panel VARCHAR(255),
	encloseUsed SMALLINT,
	barType SMALLINT
);

CREATE TABLE BusBarIcc (
	idBusBarIcc SMALLINT,
	heightBar SMALLINT,
	widthBar SMALLINT,
	barByPole SMALLINT,
	icc1 SMALLINT,
	distIcc1 SMALLINT,
	icc2 SMALLINT,
	distIcc2 SMALLINT,
	icc3 SMALLINT,
	distIcc3 SMALLINT,
	icc4 SMALLINT,
	distIcc4 SMALLINT,
	icc5 SMALLINT,
	distIcc5 SMALLINT,
	icc6 SMALLINT,
	distIcc6 SMALLINT,
	icc7 SMALLINT,
	distIcc7 SMALLINT,
	icc8 SMALLINT,
	distIcc8 SMALLINT,
	busBarIccLabel VARCHAR(255)
);

CREATE TABLE BusBarMec (
	idMecanique SMALLINT,
	busBarMounting SMALLINT,
	nPosition SMALLINT,
	mounting SMALLINT,
	idRefMecanique SMALLINT,
	idRefSupportInt SMALLINT,
	longueurBar SMALLINT,
	largeurEnv VARCHAR(255),
	profEnv VARCHAR(255)
);

CREATE TABLE BusBarLink (
	idBusBar SMALLINT,
	idMecanique SMALLINT,
	idBusBarIcc SMALLINT
);

CREATE TABLE Cable (
	szCableName VARCHAR(255),
	CableMaterial VARCHAR(255),
	CableStyle SMALLINT,
	WireSection REAL,
	IBCable REAL
);

CREATE TABLE CartoucheFusible (
	nIdCartouche SMALLINT,
	szCartoucheName VARCHAR(255),
	szTailleCartouche VARCHAR(255),
	szTypeCartouche VARCHAR(255),
	fCalibreCartouche REAL,
	fPvCartouche REAL
);
