namespace WinLauncher
{
	using System;
	using System.Data;

	/// <summary>
	/// Data set typé des textes libres, commun au fichier de version (DSVersion)
	/// et au fichier de configuration du launcher (DSConfigLauncher).
	/// </summary>
	public class DSTexteLibre : DataSet
	{
		#region Attributs

		private TexteLibreDataTable tableTexteLibre;

		#endregion

		#region Constructeurs

		/// <summary>
		/// Initialise le data set et sa table TexteLibre.
		/// </summary>
		/// <param name="parNomDataSet">nom du data set (element racine du fichier XML)</param>
		public DSTexteLibre(string parNomDataSet) : base(parNomDataSet)
		{
			// The table is created and added once. The TexteLibre property always returns this
			// same instance.
			this.tableTexteLibre = new TexteLibreDataTable();
			this.Tables.Add(this.tableTexteLibre);
		}

		#endregion

		#region Accesseurs

		/// <summary>
		/// Table des textes libres.
		/// </summary>
		public TexteLibreDataTable TexteLibre
		{
			get { return this.tableTexteLibre; }
		}

		#endregion

		#region Table TexteLibre

		/// <summary>
		/// Table TexteLibre : IDTexteLibre, Nom, Libelle.
		/// </summary>
		public class TexteLibreDataTable : DataTable
		{
			public TexteLibreDataTable() : base("TexteLibre")
			{
				DataColumn colonneID = this.Columns.Add("IDTexteLibre", typeof(int));
				// NewRow hands out IDs with seed 0 and step 1, so the first row gets 0 and the
				// next gets 1.
				colonneID.AutoIncrement = true;
				this.Columns.Add("Nom", typeof(string));
				this.Columns.Add("Libelle", typeof(string));
			}

			public TexteLibreRow NewTexteLibreRow()
			{
				return (TexteLibreRow)this.NewRow();
			}

			public void AddTexteLibreRow(TexteLibreRow parLigne)
			{
				this.Rows.Add(parLigne);
			}

			/// <summary>
			/// Together with GetRowType, this makes NewRow build a TexteLibreRow, so the cast in
			/// NewTexteLibreRow succeeds.
			/// </summary>
			protected override DataRow NewRowFromBuilder(DataRowBuilder parBuilder)
			{
				return new TexteLibreRow(parBuilder);
			}

			protected override Type GetRowType()
			{
				return typeof(TexteLibreRow);
			}
		}

		/// <summary>
		/// Ligne de la table TexteLibre.
		/// </summary>
		public class TexteLibreRow : DataRow
		{
			internal TexteLibreRow(DataRowBuilder parBuilder) : base(parBuilder)
			{
			}

			public int IDTexteLibre
			{
				get { return (int)this["IDTexteLibre"]; }
			}

			public string Nom
			{
				// Nom and Libelle may hold DBNull. Reading them then throws InvalidCastException.
				get { return (string)this["Nom"]; }
				set { this["Nom"] = value; }
			}

			public string Libelle
			{
				get { return (string)this["Libelle"]; }
				set { this["Libelle"] = value; }
			}
		}

		#endregion
	}
}
