-- Base des equivalences : references des constructeurs et references du catalogue (lue par ADEquivalence).
CREATE TABLE Correspondence (
	szProviderName VARCHAR(64),
	nLineNum SMALLINT,
	szGammeDesignP VARCHAR(64),
	szRef VARCHAR(32),
	szRefLabel VARCHAR(128),
	nSalesPrice NUMERIC(12,2)
);
