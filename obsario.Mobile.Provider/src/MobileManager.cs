using ZendaNoFramework;
using obsario.Exceptions;
using obsario.Model;
using obsario.Mobile.Provider.DbEntities;
using obsario.Provider;
using SQLite;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace obsario.Mobile.Provider
{
	/// <summary>
	/// Keeps the local schema version in the DB_VERSION parameter and applies upgrade scripts at
	/// startup.
	/// </summary>
	public class MobileManager : SqlBaseProvider
	{
		[InjectField]
		private IDbProvider dbProvider;

		/// <summary>
		/// Vérifie la version de la base de données
		/// Appelé au démarrage de l'applicatio
		/// </summary>
		/// <param name="scripts">Scripts SQL pour mettre à jour la base de données, passé en paramètre pour pouvoir créer un projet de test propre</param>
		public void EnsureDatabaseVersion(List<List<string>> scripts)
		{
			//Récupération de la version de la base
			int dbVersion = GetDbVersion();

			//Liste des scripts à executer pour passer d'une version à l'autre
			while (dbVersion <= scripts.Count)
			{
				//execution des scripts pour la version en cours
				List<string> scriptList = scripts[dbVersion - 1];
				//Si un script plante, l'application plantera au démarrage
				RunScript(scriptList);

				//Version suivante
				dbVersion++;

				//Mise à jour de la version de l'application en cours
				//Si l'execution du script de mise à jour plante, on ne met pas à jour la version de l'application
				SetDbVersion(dbVersion);
			}
			// Runs only when the loop ends at exactly 11, which means scripts has 10 entries; the
			// table creation is then attempted on every startup and any failure is swallowed.
			if (dbVersion == 11)
			{
				List<string> script = new List<string>();
				script.Add(@"ALTER TABLE AxeValeurs_PaymentMethod ADD COLUMN [CardNumber] nvarchar NULL");

				script.Add(@"CREATE TABLE [BankTransactions] (
																[ID] int NOT NULL, 
																[UniqueID] nvarchar(100)  NOT NULL, 
																[AggregatorId] nvarchar  NOT NULL, 
																[CreationDate] datetime  NOT NULL, 
																[SourceType] nvarchar(20)  NOT NULL, 
																[SourceName] nvarchar  NOT NULL, 
																[Amount] decimal(18,2)  NULL, 
																[ExpenseDate] datetime  NULL, 
																[Comment] nvarchar  NULL, 
																[CategoryType] nvarchar(30)  NOT NULL, 
																[Status] nvarchar(20)  NOT NULL, 
																[CompanyDeviseConvRate] decimal(28,15)  NULL, 
																[ConnectorCreditCardNumber] nvarchar  NOT NULL, 
																[Deleted] datetime  NULL, 
																[AccountID] int  NOT NULL, 
																[BankAccountID] int  NULL, 
																[UserID] int  NULL, 
																[CreditCardID] int  NULL, 
																[DeviseID] bigint  NOT NULL, 
																PRIMARY KEY([ID])
															)");

				try
				{
					RunScript(script);
				}
				catch (Exception ex)
				{
				}
			}
			// As above, applies only when scripts has exactly 166 entries, and each block swallows
			// its own errors so the next block still runs.
			if (dbVersion == 167)
			{
				//Update for Version 1.6.0.0
				try
				{
					// The ExpenseMetadatas table and the ExpenseReportTypes columns are in
					// separate try blocks, so a failure in one does not skip the other.
					RunScript(
						new string[]
						{
							"CREATE TABLE [ExpenseMetadatas]([ExpenseID] bigint NOT NULL REFERENCES [Expenses]([ID]), [Key] nvarchar(50) NOT NULL, [Value] nvarchar(512) NOT NULL, PRIMARY KEY([ExpenseID], [Key]));"
						});
				}
				catch (Exception ex)
				{
				}

				try
				{
					List<string> script = new List<string>
					{
						"Alter table ExpenseReportTypes ADD AllowExpenseRefusal bit NULL;",
						"Alter table ExpenseReportTypes ADD ExpenseRefusalDefaultNameFormat nvarchar(255) NULL;",
						"Alter table ExpenseReportTypes ADD ExpenseRefusalNotifyUser bit NULL;",
						"Alter table ExpenseReportTypes ADD ExpenseRefusalAddToExistingReport bit NULL;",
					};

					RunScript(script);
				}
				catch (Exception ex)
				{
				}
			}
		}

		/// <summary>
		/// Lance un script dans la base de données
		/// </summary>
		/// <param name="dbScript"></param>
		public void RunScript(IEnumerable<string> dbScript)
		{
			// Each statement runs on its own with no shared transaction, so a failure part way
			// leaves the earlier statements applied.
			var con = dbProvider.Get();

			// Blank or whitespace-only lines are skipped instead of being sent to SQLite.
			foreach (var line in dbScript.Where(l => !string.IsNullOrWhiteSpace(l)))
			{
				try
				{
					//Exécution des requêtes unes par unes
					con.Execute(line);
				}
				catch (SQLiteException x) when (x.Message.ToLower().Contains("duplicate column name") || x.Message.ToLower().Contains("already exists"))
				{
					//Workaround while obsarioAdmin doesn't provide a way to update database to 1.11
				}
			}

			//Tassement de la base
			try
			{
				// Runs after every script, even when it held a single statement.
				con.Execute("VACUUM");
			}
			catch (SQLiteException x) when (x.Message.ToLower().Contains("vacuum"))
			{
				//Impossible d'exécuter une commande SQL en cours de traitement, on ignore
			}
		}

		/// <summary>
		/// Obtient la paramétrage de l'application stocké dans la base de données locale
		/// </summary>
		/// <param name="paramName"></param>
		/// <returns></returns>
		public string GetParam(string paramName)
		{
			// Returns an empty string both for a missing key and for a key stored with an empty
			// value.
			MobileDeviceParameter md = dbProvider.Get().Table<MobileDeviceParameter>().Where(p => p.Key == paramName).FirstOrDefault();
			if (md != null)
				return md.Value;
			return string.Empty;
		}

		/// <summary>
		/// Change le paramétrage de l'application stocké dans la base de données locale
		/// </summary>
		/// <param name="paramName"></param>
		/// <param name="value"></param>
		public void SetParam(string paramName, string value)
		{
			// Delete then insert keeps a single row per key; the two steps are not in one
			// transaction, so a failed insert leaves the key missing.
			var con = dbProvider.Get();
			//on supprime le paramétrage s'il existe déjà
			con.Table<MobileDeviceParameter>().Delete(md => md.Key == paramName);
			//on ajoute le nouveau paramétrage
			con.Insert(
				new MobileDeviceParameter
				{
					Key = paramName,
					Value = value
				}
			);
		}

		/// <summary>
		/// Récupération de la version de la base de données
		/// Cette version est mise en cache en static
		/// </summary>
		/// <returns></returns>
		public int GetDbVersion()
		{
			// Parse throws on a non-numeric value, which stops startup.
			string v = GetParam("DB_VERSION");
			//si le paramètre de version n'existe pas, on retourne la version 1, c'est à dire un création de base de données
			if (!string.IsNullOrEmpty(v))
				return Int32.Parse(v);
			else
				return 1;
		}

		/// <summary>
		/// Change la version de la base de données
		/// </summary>
		/// <param name="version"></param>
		public void SetDbVersion(int version)
		{
			SetParam("DB_VERSION", version.ToString());
		}

		public int GetReportId(string uniqueId)
		{
			var report = dbProvider.Get().Table<DbEntities.ExpenseReport>().FirstOrDefault(r => r.UniqueID == uniqueId);

			if (report != null)
			{
				return report.ID;
			}

			// The exception also covers a null uniqueId, since no row then matches.
			throw new obsarioException("Cannot find report with uniqueId " + uniqueId);
		}

		public List<UserModel> GetPadawanMails()
		{
			// Users who are not deleted and have a Wingmen row whose dates include today; a null
			// end date means open-ended. Dates compare at day level, against the UTC date SQLite
			// returns for 'now'. A user with several matching rows is listed several times.
			var mails = dbProvider.Get().Query<User>(@"select u.* from Entities_User u
                inner join Entities e on u.ID=e.ID
                inner join Wingmen w on u.ID = w.UserID
                where e.Deleted is null and
                      date(w.[From]) <= date('now') and (w.[to] is null or date(w.[to]) >= date('now'))")
							.Select(u => new UserModel { Mail = u.Mail, ID = u.ID, GalratixID = u.GalratixID })
							.ToList();

			return mails;
		}
	}
}
