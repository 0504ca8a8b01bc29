/*
 * Builds the ordered list of SQLite schema-change scripts that bring a local database up to the
 * current schema. Each script is a list of SQL statement strings. The static constructor creates
 * one shared static list and appends every script to it in sequence. Scripts hands out that same
 * list to whatever code applies the updates. Statements inside a script are listed in the order
 * they must run, and many later statements rely on tables or columns that an earlier statement or
 * script creates. The class only holds SQL text; it opens no connection and runs nothing itself.
 */
using System;
using System.Collections.Generic;

namespace obsario.Mobile.Core
{
	/// <summary>
	/// Liste des scripts de mises à jour de la base de données
	///		- le premier niveau de liste correspond à la version du script :
	///			- on exécutera tous les scripts dont la version est supérieure à la "dernière" mise à jour de la base de données locale
	///			- on fait une mise à jour en une seule transaction, si une requête échoue, l'appli ne reprendra pas en l'état (i.e. stop total)
	///		- le second niveau de liste correspond aux requêtes à exécuter dans un script :
	///		  toutes les requêtes sont exécutées sans particularité
	/// NB : 
	///		- les index doivent toujours être créés hors des !TABLES!
	///		- aucune requête pour créer un trigger ou une view : au moment du job synchro, pour les fichiers commun (dont la requête de version).
	///		- SQLITE est un chiant avec les ALTER TABLE => pour SQLITE, cf solution sur https://stackoverflow.com/a/805508
	///		   (en gros, on utilise en backup en rebuildant les indexes foreign, pour que SPA fonctionne bien sur les Android en particulier)
	/// </summary>
	public class DbUpdate
	{
		/// <summary>
		/// Outer list: one entry per script, in the order they are added. The position of an entry
		/// is the script's version, and the runner compares it with the last update recorded in the
		/// local database. Inner list: the statements of that script, run one after another.
		/// </summary>
		private static List<List<string>> _scripts;
		/// <summary>
		/// Returns the live list, not a copy. A caller that adds, removes or reorders entries
		/// changes the versions that every later script is matched against.
		/// </summary>
		public static List<List<string>> Scripts { get { return _scripts; } }

		/// <summary>
		/// The static constructor runs once per app domain, before first access to Scripts, so the
		/// whole list is built before any update can read it.
		/// </summary>
		static DbUpdate()
		{
			// Scripts are only ever appended below. A new script must go at the end: inserting one
			// earlier shifts the position of every later script, so a device could re-run scripts
			// it already applied or skip new ones.
			_scripts = new List<List<string>>();

			// ----------------------------------

			List<string> script54 = new List<string>();
			// SQLite ADD COLUMN fails if the column already exists. Each script can therefore run
			// only once on a given database, which is why the version bookkeeping must match the
			// list position exactly.
			script54.Add("ALTER TABLE Expenses ADD COLUMN MealType smallint;");
			// Dropping and recreating the table discards every stored key/value pair. After this
			// script runs, the table holds nothing until it is filled again.
			script54.Add("DROP TABLE [MobileDeviceParameters];");
			// COLLATE NOCASE on the primary key means keys that differ only in letter case count
			// as duplicates, so the second insert of such a key violates the primary key.
			script54.Add("CREATE TABLE [MobileDeviceParameters] (Key nvarchar(255) NOT NULL COLLATE NOCASE, Value nvarchar COLLATE NOCASE, PRIMARY KEY([Key]));");
			// The script is added to _scripts only after all three statements are in it, so the
			// outer list never holds a partly filled script. Every script below ends with the same
			// Add call.
			_scripts.Add(script54);

			// ----------------------------------

			List<string> script55 = new List<string>();
			// SQLite accepts any type name here and gives it TEXT affinity because it contains
			// "CHAR". No length or type is enforced.
			script55.Add("ALTER TABLE AxeValeurs_PaymentMethod ADD COLUMN CounterPartAccountCorp nvarchar2;");
			// Entities_Company gets a column of the same kind as the one above, under its own
			// name. The two columns are separate, and nothing here keeps their values in step.
			script55.Add("ALTER TABLE Entities_Company ADD COLUMN CounterPartAccount nvarchar2;");
			// This two-statement script depends on AxeValeurs_PaymentMethod and Entities_Company
			// already existing. ADD COLUMN on a table that is not there is an error.
			_scripts.Add(script55);

			// ----------------------------------

			List<string> script56 = new List<string>();
			// The (100) length is not enforced by SQLite. Longer strings are stored as they are,
			// so any length limit must be checked by the code that writes the value.
			script56.Add("ALTER TABLE Entities_Company ADD COLUMN SepaFileName nvarchar(100);");
			// SepaLabelOnBankReceipt repeats the nvarchar(100) declaration of the line above, with
			// the same lack of enforcement. A 150-character label is stored whole.
			script56.Add("ALTER TABLE Entities_Company ADD COLUMN SepaLabelOnBankReceipt nvarchar(100);");
			// Unlike the two Entities_Company columns above, this one goes to ExpenseReportTypes,
			// so the script touches two tables and needs both to exist.
			script56.Add("ALTER TABLE ExpenseReportTypes ADD COLUMN TaxOtherRatesAccounting nvarchar(100);");
			_scripts.Add(script56);

			// ----------------------------------

			List<string> script60 = new List<string>();
			// BIT is not a SQLite type. The name contains none of INT, CHAR, CLOB, TEXT, BLOB,
			// REAL, FLOA or DOUB, so the column gets NUMERIC affinity. A written 0 or 1 stays an
			// integer, while text such as 'yes' is kept as text.
			script60.Add("ALTER TABLE ExportAccVariables ADD COLUMN IsForReporting BIT;");
			// INTEGER affinity turns a written text value such as '120' into the integer 120. A
			// value like '12.5' becomes the real 12.5, because affinity never truncates.
			script60.Add("ALTER TABLE ExportAccVariables ADD COLUMN PdfColSize INTEGER;");
			// These two Accounts columns are nvarchar rather than bit, so they have TEXT affinity.
			// A value written as the number 1 is stored as the text '1'.
			script60.Add("ALTER TABLE Accounts ADD COLUMN CanModifyExpenseInApproval nvarchar;");
			script60.Add("ALTER TABLE Accounts ADD COLUMN CanModifyExpenseInCheckingOrAccounting nvarchar;");
			_scripts.Add(script60);

			// ----------------------------------

			List<string> script63 = new List<string>();
			// nvarchar with no length gives TEXT affinity, exactly as nvarchar(30) would. A bare
			// type name and a sized one behave the same in SQLite.
			script63.Add("ALTER TABLE PlanSubscriptions ADD COLUMN ResellerFacturationMode nvarchar;");
			// InternalGuestsByCompany is an Accounts column, distinct from the InternalGuests
			// table created below. The order between the two statements does not matter, because
			// neither refers to the other.
			script63.Add("ALTER TABLE Accounts ADD COLUMN InternalGuestsByCompany nvarchar;");
			// ID is declared "int", not "INTEGER", so it is not an alias for the rowid. Values
			// must be supplied on insert. COLLATE on an integer column only matters if text is
			// stored in it.
			script63.Add("CREATE TABLE [InternalGuests] (ID int NOT NULL COLLATE NOCASE, Firstname nvarchar, Lastname nvarchar, Deleted Datetime, CompanyID int, AccountID int, User_ID int, UniqueID nvarchar NOT NULL, PRIMARY KEY([ID]));");
			// numeric gives NUMERIC affinity. Written as text, '0.5' is stored as the real 0.5 and
			// '2' as the integer 2, because whole values are kept as integers under this affinity.
			script63.Add("ALTER TABLE Entities_Company ADD COLUMN ForeignExpenseConvRateBonus numeric;");
			// IsFixedRate and AppliesFrom are NOT NULL with no default. This is allowed only
			// because the table is created empty here; adding such columns to an existing table
			// would fail.
			script63.Add("CREATE TABLE [DeviseConvRates] ([ID] int NOT NULL COLLATE NOCASE, [IsFixedRate] bit  NOT NULL, [AppliesFrom] datetime  NOT NULL, [FixedConvRate] numeric, [DeviseID] int NOT NULL, [CompanyID] int  NOT NULL, PRIMARY KEY([ID]));");
			// The script creates two tables and alters two others. Later scripts add columns to
			// InternalGuests, so this script must stay ahead of them in the list.
			_scripts.Add(script63);

			// ----------------------------------

			List<string> script64 = new List<string>();
			// datetime has NUMERIC affinity. A date written as text that does not look like a
			// number stays text, so sorting on it is text sorting. That matches date order only
			// while every value uses the same format.
			script64.Add("ALTER TABLE Accounts ADD COLUMN GoLiveDate datetime;");
			// BillingFrequency is limited to 10 characters only by its declaration. SQLite stores
			// longer text unchanged.
			script64.Add("ALTER TABLE Accounts ADD COLUMN BillingFrequency nvarchar(10);");
			// This adds ResellerFacturationMode to Accounts. The earlier script added a column
			// with the same name to PlanSubscriptions; each table holds its own copy.
			script64.Add("ALTER TABLE Accounts ADD COLUMN ResellerFacturationMode nvarchar(30);");
			// 'Add' in mixed case works because SQLite keywords ignore case. 'bit NULL' makes the
			// column nullable, which is already the rule for added columns.
			script64.Add("ALTER TABLE Accounts Add COLUMN ResellerBillingDetailedCompany bit NULL;");
			// numeric NULL with no default means every existing Accounts row reads NULL for this
			// price until a value is written.
			script64.Add("ALTER TABLE Accounts Add COLUMN ResellerFinalCustomerSellingPrice numeric NULL;");
			// All five statements target Accounts. If any of these column names already exists
			// there, the matching statement fails.
			_scripts.Add(script64);

			// ----------------------------------

			List<string> script65 = new List<string>();
			// An explicit "null" changes nothing for SQLite, because added columns are nullable
			// unless NOT NULL is given. Existing rows get NULL.
			script65.Add("ALTER TABLE Entities_Company ADD COLUMN AccountingConnectorIdentifier nvarchar null;");		// only new android version
			// The four Utm columns are added one statement at a time, because SQLite's ALTER TABLE
			// adds a single column per statement.
			script65.Add("ALTER TABLE Accounts ADD COLUMN UtmSource nvarchar null;");
			script65.Add("ALTER TABLE Accounts ADD COLUMN UtmMedium nvarchar null;");
			script65.Add("ALTER TABLE Accounts ADD COLUMN UtmCampaign nvarchar null;");
			script65.Add("ALTER TABLE Accounts ADD COLUMN UtmTerm nvarchar null;");
			// SQLite reads type names without regard to case, so 'DateTime' and 'datetime' both
			// give NUMERIC affinity.
			script65.Add("ALTER TABLE Documents ADD COLUMN InitialGetDate DateTime null;");
			// The hash is stored as text. nvarchar(150) sets no limit, so a hash string of any
			// length is accepted.
			script65.Add("ALTER TABLE Documents ADD COLUMN InitialHash nvarchar(150) null;");
			script65.Add("ALTER TABLE Documents ADD COLUMN JpgToPdfTransformationDate DateTime null;");
			script65.Add("ALTER TABLE Documents ADD COLUMN ProbatingRequestDate DateTime null;");
			script65.Add("ALTER TABLE Documents ADD COLUMN ProbatingProcessDate DateTime null;");
			script65.Add("ALTER TABLE Documents ADD COLUMN ProbatingPdfHash nvarchar(150) null;");
			// tinyint contains INT and so gets INTEGER affinity. SQLite does not restrict it to
			// 0–255: a value of 300 is stored as 300.
			script65.Add("ALTER TABLE Documents ADD COLUMN CreationPlatform tinyint null;");
			// Twelve columns across Entities_Company, Accounts and Documents make up this script,
			// so all three tables must exist before it runs.
			_scripts.Add(script65);

			// ----------------------------------

			List<string> script66 = new List<string>();
			// ProbatingArchiving goes to Accounts and ProbatingAttempt goes to Documents. Each
			// holds NULL in rows that existed before the script.
			script66.Add("ALTER TABLE Accounts ADD COLUMN ProbatingArchiving bit null;");
			// A count written as '3' becomes the integer 3 under INTEGER affinity. An attempt
			// count that was never written stays NULL rather than 0.
			script66.Add("ALTER TABLE Documents ADD COLUMN ProbatingAttempt INTEGER null;");
			_scripts.Add(script66);

			// ----------------------------------

			List<string> script67 = new List<string>();
            // The statement has no trailing semicolon. Each string is a single statement, so the
            // terminator is optional.
            script67.Add("ALTER TABLE Accounts ADD COLUMN FacturationName nvarchar NULL");
            // 'integer NULL' gives BusinessProviderID INTEGER affinity with no foreign key, so
            // nothing checks that the value matches any row.
            script67.Add("ALTER TABLE Accounts ADD COLUMN BusinessProviderID integer NULL");
            // "boolean" has NUMERIC affinity in SQLite. The stored value is 0, 1 or NULL,
            // depending on what the writer provides.
            script67.Add("ALTER TABLE [AxeStatusInCategs] ADD COLUMN DefaultRebillableValue boolean NULL");
            // ForcedReimbursableValue uses the same boolean type as DefaultRebillableValue. The
            // two flags are independent columns, and either may be NULL.
            script67.Add("ALTER TABLE [AxeStatusInCategs] ADD COLUMN ForcedReimbursableValue boolean NULL");
			// Square brackets around a table name, as in [AxeStatusInCategs], are an identifier
			// quote in SQLite. They name the same table as the bare name used for Accounts above.
			_scripts.Add(script67);

			// ----------------------------------

			List<string> script68 = new List<string>();
			// [CardNumber] is bracketed only as a quoted identifier. The stored column name is
			// CardNumber, and queries may use it with or without brackets.
			script68.Add("ALTER TABLE AxeValeurs_PaymentMethod ADD COLUMN [CardNumber] nvarchar NULL");
			// This table is created with no indexes. Lookups by AccountID, UserID or CreditCardID
			// scan the whole table unless a later script indexes them.
			script68.Add("CREATE TABLE [BankTransactions] ([ID] int NOT NULL, [UniqueID] nvarchar(100)  NOT NULL, [AggregatorId] nvarchar  NOT NULL, [CreationDate] datetime  NOT NULL, [SourceType] nvarchar(20)  NOT NULL, [SourceName] nvarchar  NOT NULL, [Amount] decimal(18,2)  NULL, [ExpenseDate] datetime  NULL, [Comment] nvarchar  NULL, [CategoryType] nvarchar(30)  NOT NULL, [Status] nvarchar(20)  NOT NULL, [CompanyDeviseConvRate] decimal(28,15)  NULL, [ConnectorCreditCardNumber] nvarchar  NOT NULL, [Deleted] datetime  NULL, [AccountID] int  NOT NULL, [BankAccountID] int  NULL, [UserID] int  NULL, [CreditCardID] int  NULL, [DeviseID] bigint  NOT NULL, PRIMARY KEY([ID]))");
			// MileageDistanceDeducted comes after the BankTransactions table in the same script
			// but does not depend on it. It only needs Expenses to exist.
			script68.Add("ALTER TABLE Expenses ADD COLUMN MileageDistanceDeducted numeric NULL");
			// decimal(18,2) and decimal(28,15) in BankTransactions both give NUMERIC affinity.
			// SQLite keeps neither precision nor scale, so 10.125 is stored as 10.125, not rounded
			// to 10.13.
			_scripts.Add(script68);

			// ----------------------------------

			List<string> script69 = new List<string>();
			// bit gives NUMERIC affinity, so AlertVat stores 0 or 1 as integers when those are
			// written, and NULL on rows that existed before.
			script69.Add("ALTER TABLE Expenses ADD COLUMN [AlertVat] bit NULL;");
			script69.Add("ALTER TABLE Expenses ADD COLUMN [AlertDayOff] nvarchar NULL;");
			// bigint gets INTEGER affinity. SQLite integers are 64-bit, so any Int64 value fits.
			script69.Add("ALTER TABLE Expenses ADD COLUMN [AlertCloneExpenseID] bigint NULL;");
			script69.Add("ALTER TABLE Expenses ADD COLUMN [OcrTaxes] nvarchar NULL;");
			script69.Add("ALTER TABLE Expenses ADD COLUMN [OcrCurrency] nvarchar NULL;");
			script69.Add("ALTER TABLE Expenses ADD COLUMN [OcrAmountTTC] numeric NULL;");
			// OcrDate is nvarchar, so the value is kept as text exactly as written, unlike the
			// datetime columns, which have NUMERIC affinity.
			script69.Add("ALTER TABLE Expenses ADD COLUMN [OcrDate] nvarchar NULL;");
			script69.Add("ALTER TABLE Expenses ADD COLUMN [OcrFuelVolume] numeric NULL;");
			// ForfeitWithQuantity is the only ExpenseCategories change in this script; the other
			// nine statements all alter Expenses.
			script69.Add("ALTER TABLE ExpenseCategories ADD COLUMN [ForfeitWithQuantity] bit NULL;");
			script69.Add("ALTER TABLE Expenses ADD COLUMN [ForfeitQty] int NULL;");
			// Ten single-column adds make up this script. If a name already exists on its table,
			// that statement fails.
			_scripts.Add(script69);

			// ----------------------------------

			List<string> script70 = new List<string>();
			// A one-statement script still takes its own position in the list, so it counts as a
			// separate version.
			script70.Add("ALTER TABLE Accounts ADD COLUMN [DefaultReportNameFormat] nvarchar NULL");
			_scripts.Add(script70);

			// ----------------------------------

			List<string> script71 = new List<string>();
			// The new AccountID is NULL for every existing VehiculeBaremKms row, so readers must
			// handle NULL.
			script71.Add("ALTER TABLE [VehiculeBaremKms] ADD COLUMN [AccountID] integer NULL");
			_scripts.Add(script71);

			// ----------------------------------

			List<string> script72 = new List<string>();
			script72.Add("ALTER TABLE Accounts ADD COLUMN [CommercialMail] nvarchar(80) NULL");
			_scripts.Add(script72);

			// ----------------------------------

			List<string> script75 = new List<string>();
			// ID is INTEGER PRIMARY KEY AUTOINCREMENT, so SQLite assigns it and never reuses a
			// deleted value. This is unlike the tables above that use "int" keys.
			script75.Add("CREATE TABLE [ExpensePendings](  [ID] INTEGER PRIMARY KEY AUTOINCREMENT NOT NULL,  [UniqueID] NVARCHAR NOT NULL COLLATE NOCASE,  [UserID] INTEGER NOT NULL REFERENCES [Entities_User]([ID]),   [CreationDate] DATETIME NOT NULL,   [CreationSource] NVARCHAR NOT NULL COLLATE NOCASE, [Description] NVARCHAR COLLATE NOCASE,   [CategType] NVARCHAR COLLATE NOCASE,   [AmountTTC] DECIMAL,   [DeviseID] INTEGER REFERENCES [Devises]([ID]),   [Date] DATETIME,   [Taxes] NVARCHAR COLLATE NOCASE,   [DocumentID] NVARCHAR COLLATE NOCASE REFERENCES [Documents]([ID]), [Deleted] DATETIME);");
			// DocumentID is declared NVARCHAR with COLLATE NOCASE, so the document link is a text
			// key, unlike the integer UserID and DeviseID links of the same table.
			_scripts.Add(script75);

			// ----------------------------------

            List<string> scriptMaster21 = new List<string>();
            scriptMaster21.Add("ALTER TABLE Accounts ADD COLUMN PublicApiEnabled bit null");
            // 'alter table accounts' in lower case names the same table as 'Accounts', because
            // SQLite matches keywords and table names without regard to case.
            scriptMaster21.Add("alter table accounts add COLUMN FacturationComment nvarchar null");
			_scripts.Add(scriptMaster21);

			// ----------------------------------

            List<string> scriptMaster22 = new List<string>();
            // BudgetInsightToken holds text. Its 255 limit is not enforced, so a longer token is
            // stored intact.
            scriptMaster22.Add("alter table accounts add column BudgetInsightToken nvarchar(255) null");
            // PriceFrozenUntil has NUMERIC affinity like the other datetime columns. The format it
            // holds depends on the writer.
            scriptMaster22.Add("alter table accounts add column PriceFrozenUntil datetime null");
			_scripts.Add(scriptMaster22);

			// ----------------------------------

            List<string> scriptMaster23 = new List<string>();
            // roles is written in lower case. SQLite matches it to the table named Roles that
            // later scripts use.
            scriptMaster23.Add("alter table roles add COLUMN CanHandleExchangeRate bit null");
            // The two ConvRateCalculated columns are numeric. A rate written as '1.0' is stored as
            // the integer 1, and '1.25' as a real.
            scriptMaster23.Add("alter table expenses add COLUMN CompanyConvRateCalculated numeric null");
            scriptMaster23.Add("alter table expenses add COLUMN UserConvRateCalculated numeric null");
			_scripts.Add(scriptMaster23);

            // ----------------------------------

            List<string> scriptMaster24 = new List<string>();
            // entities_user is the same table as the Entities_User used elsewhere. InvalidMail
            // starts as NULL for every existing user.
            scriptMaster24.Add("alter table entities_user add COLUMN InvalidMail bit null");
            _scripts.Add(scriptMaster24);
			
			// ----------------------------------

            List<string> scriptMaster25 = new List<string>();
            // A single-column script: its only statement fails if EmailWhenNeedToAccountNDF
            // already exists on the table.
            scriptMaster25.Add("alter table entities_user add COLUMN EmailWhenNeedToAccountNDF bit null");
			_scripts.Add(scriptMaster25);	
						
			// ----------------------------------

            List<string> scriptMaster27 = new List<string>();
            // The two spaces before NULL are ignored. Every column in this script is nullable with
            // no default.
            scriptMaster27.Add("alter table Accounts add column [BillingSpecial] bit  NULL;");
            scriptMaster27.Add("alter table Accounts add column [SaleDate] datetime  NULL;");
            scriptMaster27.Add("alter table Accounts add column [ConsultantMail] nvarchar(255)  NULL;");
            // ServiceSoldAmount and DevSoldAmount are numeric, so amounts written as text are
            // turned into numbers where possible. '1500.00' is stored as the integer 1500.
            scriptMaster27.Add("alter table Accounts add column [ServiceSoldAmount] numeric  NULL;");
            scriptMaster27.Add("alter table Accounts add column [DevSoldAmount] numeric  NULL;");
			_scripts.Add(scriptMaster27);

			// ----------------------------------

			List<string> scriptMaster28 = new List<string>();
			// Each password rule is a separate nullable column. NULL means no value was stored,
			// which is not the same as 0.
			scriptMaster28.Add("alter table accounts add column PasswordForceMajMin bit null");
			scriptMaster28.Add("alter table accounts add column PasswordForceSpeChar bit null");
			scriptMaster28.Add("alter table accounts add column PasswordForceNumber bit null");
			// PasswordMinLength is numeric rather than int, but a written '8' is still stored as
			// the integer 8, because NUMERIC affinity prefers integers.
			scriptMaster28.Add("alter table accounts add column PasswordMinLength numeric null");
			_scripts.Add(scriptMaster28);

			// ----------------------------------

			List<string> scriptPerDiem = new List<string>();
			// DailyAllowanceActivated goes to Accounts first. None of the table statements in this
			// script depend on it.
			scriptPerDiem.Add("ALTER TABLE Accounts ADD COLUMN [DailyAllowanceActivated] bit NULL;");
			// The parent tables (Accounts, Countries, Devises) must already exist for the foreign
			// keys to resolve when they are checked. Accounts and Devises are altered or
			// referenced by earlier scripts.
			scriptPerDiem.Add("CREATE TABLE [PerDiems](  [ID] INTEGER PRIMARY KEY AUTOINCREMENT NOT NULL,   [AccountID] INTEGER NOT NULL REFERENCES [Accounts]([ID]),   [UniqueID] NVARCHAR NOT NULL COLLATE NOCASE,   [Name] NVARCHAR NOT NULL COLLATE NOCASE,   [CountryID] INTEGER REFERENCES [Countries]([ID]),   [AppliesFrom] DATETIME NOT NULL,   [MultipleRegionSameDayPriority] NVARCHAR NOT NULL COLLATE NOCASE,   [LastDayRatePriority] NVARCHAR NOT NULL COLLATE NOCASE,   [Deleted] DATETIME,   [DeviseID] INTEGER NOT NULL REFERENCES [Devises]([ID]));");
			// Indexes are created as separate statements after their table, following the rule in
			// the class summary. Keeping this order means each CREATE INDEX finds its table.
			scriptPerDiem.Add("CREATE INDEX [PerDiem_IX_FK_Account] ON [PerDiems]([AccountID]);");
			// Each foreign-key column of PerDiems gets its own index. Index names share one
			// namespace per database, so a second CREATE INDEX with an existing name fails.
			scriptPerDiem.Add("CREATE INDEX [PerDiem_IX_FK_Country] ON [PerDiems]([CountryID]);");
			scriptPerDiem.Add("CREATE INDEX [PerDiem_IX_FK_Devise] ON [PerDiems]([DeviseID]);");
			// This link table joins PerDiems to companies. It must come after PerDiems, which it
			// references, within the same script.
			scriptPerDiem.Add("CREATE TABLE [PerDiemCompanyAffecteds](  [ID] INTEGER PRIMARY KEY AUTOINCREMENT NOT NULL,   [PerDiemID] INTEGER NOT NULL REFERENCES [PerDiems]([ID]),   [CompanyID] INTEGER NOT NULL REFERENCES [Entities_Company]([ID]));");
			// The two columns of PerDiemCompanyAffecteds are indexed separately. No unique
			// constraint stops the same per diem and company pair from being stored twice.
			scriptPerDiem.Add("CREATE INDEX [PerDiemCompanyAffected_IX_FK_Company] ON [PerDiemCompanyAffecteds]([CompanyID]);");
			scriptPerDiem.Add("CREATE INDEX [PerDiemCompanyAffected_IX_FK_PerDiem] ON [PerDiemCompanyAffecteds]([PerDiemID]);");
			// RatesAndDeductionPerDiemVariableID refers back to PerDiemVariables itself, so a
			// variable can point to another variable of the same table.
			scriptPerDiem.Add("CREATE TABLE [PerDiemVariables](  [ID] INTEGER PRIMARY KEY AUTOINCREMENT NOT NULL,   [PerDiemID] INTEGER NOT NULL REFERENCES [PerDiems]([ID]),   [Name] NVARCHAR NOT NULL COLLATE NOCASE,   [Code] NVARCHAR COLLATE NOCASE,   [Type] NVARCHAR NOT NULL COLLATE NOCASE,   [Deleted] DATETIME,   [RatesGlobalTripMinimumLast] BIGINT,   [RatesDailyMinimumLast] BIGINT,   [RatesApplyOnlyOnFirstDay] BOOLEAN,   [RatesApplyOnlyOnLastDay] BOOLEAN,   [RatesWillNotApplyIfBiggerRateApplies] BOOLEAN,   [RatesWillNotApplyIfFirstOrLastDayRateApplies] BOOLEAN,   [RatesAndDeductionPerDiemVariableID] INTEGER REFERENCES [PerDiemVariables]([ID]),   [RateAutomaticCalculationPercentage] DECIMAL,   [DeductionIsFixedAmount] BOOLEAN,   [DeductionFixedAmount] DECIMAL,   [DeductionPercentage] DECIMAL,   [DeductionDefaultDeducted] BOOLEAN);");
			// The index on PerDiemID comes after the table statement. Creating it first would
			// fail, because the table would not exist yet.
			scriptPerDiem.Add("CREATE INDEX [PerDiemVariable_IX_FK_PerDiem] ON [PerDiemVariables]([PerDiemID]);");
			// Indexing the self-reference column lets SQLite find the variables that point at a
			// given variable without scanning the table.
			scriptPerDiem.Add("CREATE INDEX [PerDiemVariable_IX_FK_PerDiemVariable] ON [PerDiemVariables]([RatesAndDeductionPerDiemVariableID]);");
			// PerDiemPlaces must be created before PerDiemAmounts, which references it in the next
			// statement.
			scriptPerDiem.Add("CREATE TABLE [PerDiemPlaces](  [ID] INTEGER PRIMARY KEY AUTOINCREMENT NOT NULL,   [PlaceID] NVARCHAR NOT NULL COLLATE NOCASE,   [Name] NVARCHAR NOT NULL COLLATE NOCASE);");
			// PerDiemAmounts links one variable to one place with an Amount. Nothing enforces one
			// amount per pair, so two rows may share a pair.
			scriptPerDiem.Add("CREATE TABLE [PerDiemAmounts](  [ID] INTEGER PRIMARY KEY AUTOINCREMENT NOT NULL,   [PerDiemVariableID] INTEGER NOT NULL REFERENCES [PerDiemVariables]([ID]),   [PerDiemPlaceID] INTEGER NOT NULL REFERENCES [PerDiemPlaces]([ID]),   [Amount] DECIMAL NOT NULL,   [InputPlaceName] NVARCHAR(255) COLLATE NOCASE,   [Deleted] DATETIME);");
			scriptPerDiem.Add("CREATE INDEX [PerDiemAmounts_IX_FK_PerDiemPlace] ON [PerDiemAmounts]([PerDiemPlaceID]);");
			// This index on PerDiemAmounts has a PerDiemVariable prefix. The name is only a label;
			// what matters is the table and column in the ON clause.
			scriptPerDiem.Add("CREATE INDEX [PerDiemVariable_IX_FK_PerDiemAmounts] ON [PerDiemAmounts]([PerDiemVariableID]);");
			// This table has two user foreign keys: CreationUserID is who entered the row and
			// AffectedUserID is whose expense it is. Each has its own index below.
			scriptPerDiem.Add("CREATE TABLE [ExpensePerDiems](  [ID] INTEGER PRIMARY KEY AUTOINCREMENT NOT NULL,   [UniqueID] NVARCHAR NOT NULL COLLATE NOCASE,   [CreationDate] DATETIME NOT NULL,   [Label] NVARCHAR COLLATE NOCASE,   [Deleted] DATETIME,   [CreationUserID] INTEGER NOT NULL REFERENCES [Entities_User]([ID]),   [AffectedUserID] INTEGER NOT NULL REFERENCES [Entities_User]([ID]),   [AccountID] INTEGER NOT NULL REFERENCES [Accounts]([ID]));");
			scriptPerDiem.Add("CREATE INDEX [IX_FK_ExpensePerDiemUser] ON [ExpensePerDiems]([CreationUserID]);");
			// AccountID is indexed like the two user columns, so all three foreign keys of
			// ExpensePerDiems have an index.
			scriptPerDiem.Add("CREATE INDEX [IX_FK_ExpensePerDiemAccount] ON [ExpensePerDiems]([AccountID]);");
			scriptPerDiem.Add("CREATE INDEX [IX_FK_ExpensePerDiemAffectedUser] ON [ExpensePerDiems]([AffectedUserID]);");
			// ExpensePerDiemSteps holds one step per row, ordered by StepOrder. Latitude and
			// Longitude are NOT NULL with no default, so every step needs coordinates when it is
			// inserted.
			scriptPerDiem.Add("CREATE TABLE [ExpensePerDiemSteps](  [ID] INTEGER PRIMARY KEY AUTOINCREMENT NOT NULL,   [UniqueID] NVARCHAR COLLATE NOCASE,   [StepOrder] INTEGER NOT NULL,   [Date] DATETIME NOT NULL,   [PlaceLabel] NVARCHAR NOT NULL COLLATE NOCASE,   [ExpensePerDiemID] INTEGER NOT NULL REFERENCES [ExpensePerDiems]([ID]),   [PlaceID] NVARCHAR NOT NULL COLLATE NOCASE,   [UtcOffset] INTEGER NOT NULL, [Latitude] numeric NOT NULL, [Longitude] numeric NOT NULL, [AddressComponent] nvarchar(765) NOT NULL);");
			scriptPerDiem.Add("CREATE INDEX [IX_FK_ExpensePerDiemStepExpensePerDiem] ON [ExpensePerDiemSteps]([ExpensePerDiemID]);");
			// ExpenseID is nullable here, so a per diem expense row may exist with no Expense
			// linked yet.
			scriptPerDiem.Add("CREATE TABLE [ExpensePerDiemExpenses](  [ID] INTEGER PRIMARY KEY AUTOINCREMENT NOT NULL,   [UniqueID] NVARCHAR NOT NULL COLLATE NOCASE,   [ExpensePerDiemStepID] INTEGER NOT NULL REFERENCES [ExpensePerDiemSteps]([ID]),   [ExpenseID] INTEGER NULL REFERENCES [Expenses]([ID]));");
			scriptPerDiem.Add("CREATE INDEX [IX_FK_ExpensePerDiemExpenseExpensePerDiemStep] ON [ExpensePerDiemExpenses]([ExpensePerDiemStepID]);");
			// An index on a nullable column still includes the rows whose ExpenseID is NULL.
			scriptPerDiem.Add("CREATE INDEX [IX_FK_ExpensePerDiemExpenseExpense] ON [ExpensePerDiemExpenses]([ExpenseID]);");
			// ExpensePerDiemExpenseID is nullable while PerDiemAmountID is NOT NULL. Every row
			// must point at an amount, but not necessarily at an expense line.
			scriptPerDiem.Add("CREATE TABLE [ExpensePerDiemVariableAmounts](  [ID] INTEGER PRIMARY KEY AUTOINCREMENT NOT NULL,   [ExpensePerDiemExpenseID] INTEGER REFERENCES [ExpensePerDiemExpenses]([ID]),   [PerDiemAmountID] INTEGER NOT NULL REFERENCES [PerDiemAmounts]([ID]),   [UniqueID] NVARCHAR NOT NULL COLLATE NOCASE);");
			scriptPerDiem.Add("CREATE INDEX [IX_FK_ExpensePerDiemVariableAmountPerDiemAmount] ON [ExpensePerDiemVariableAmounts]([PerDiemAmountID]);");
			scriptPerDiem.Add("CREATE INDEX [IX_FK_ExpensePerDiemVariableAmountExpensePerDiemExpense] ON [ExpensePerDiemVariableAmounts]([ExpensePerDiemExpenseID]);");
			// The three place and rate columns go to Expenses after all the per diem tables. Each
			// is nvarchar, so whatever text is written is kept as written.
			scriptPerDiem.Add("ALTER TABLE Expenses ADD COLUMN [VisitedPlace] nvarchar NULL;");
			scriptPerDiem.Add("ALTER TABLE Expenses ADD COLUMN [ChosenPlace] nvarchar NULL;");
			scriptPerDiem.Add("ALTER TABLE Expenses ADD COLUMN [AppliedRate] nvarchar NULL;");
			// Nine new tables and their indexes come in this one script, parents created before
			// children. Keep that order when editing it.
			_scripts.Add(scriptPerDiem);

			// ----------------------------------

			List<string> scriptMaster32 = new List<string>();
			// decimal(20,2) gives NUMERIC affinity: an amount of 12.345 is kept as 12.345 rather
			// than rounded to two places.
			scriptMaster32.Add("alter table [ExpenseCategoryLimits] add column [MaxProportionalAmount] decimal(20,2)  NULL");
			// SQLite lets ADD COLUMN carry REFERENCES only because the column defaults to NULL. A
			// non-null default on a column with a foreign key is rejected when foreign keys are
			// enforced.
			scriptMaster32.Add("alter table [Expenses] add column [AxeVehiculeID] int  NULL REFERENCES [Vehicules]([ID])");
			// The composite primary key allows each role/company pair at most once. A duplicate
			// pair is a constraint error.
			scriptMaster32.Add("CREATE TABLE [RoleCompany](  [Roles_ID] int NOT NULL REFERENCES [Roles]([ID]),   [Companies_ID] int NOT NULL REFERENCES [Entities_Company]([ID]),   PRIMARY KEY([Roles_ID], [Companies_ID]))");
			// Only Companies_ID gets its own index. Lookups by Roles_ID can already use the
			// primary key, whose first column is Roles_ID.
			scriptMaster32.Add("CREATE INDEX [IX_FK_RoleCompany_Company] ON [RoleCompany]([Companies_ID])");
			// The script adds two columns, one table and one index. The index has to follow the
			// table it is built on.
			_scripts.Add(scriptMaster32);

			// ----------------------------------

			List<string> scriptMaster33 = new List<string>();
			// The audit flags are plain nullable bits on Accounts; existing accounts read NULL for
			// both.
			scriptMaster33.Add("alter table [Accounts] add column AuditActiveUsers bit null");
			scriptMaster33.Add("alter table [Accounts] add column AuditUserActions bit null");
			// int gives ResellerOvertakingCalculFrequency INTEGER affinity: a written '12' becomes
			// the integer 12.
			scriptMaster33.Add("alter table [Accounts] add column ResellerOvertakingCalculFrequency int  NULL");
			_scripts.Add(scriptMaster33);

			// ----------------------------------

			List<string> scriptMaster34 = new List<string>();
			// HotelTaxAmount is nvarchar on Expenses, while the ExpensePendings column of the same
			// name below is decimal(18,2). The same amount is text in one table and a number in
			// the other.
			scriptMaster34.Add("alter table [Expenses] add column [HotelTaxAmount] nvarchar  NULL");
			// OcrHotelTaxAmount and OcrHotelNights are numeric, so values that look like numbers
			// are stored as numbers.
			scriptMaster34.Add("alter table [Expenses] add column [OcrHotelTaxAmount] numeric  NULL");
			scriptMaster34.Add("alter table [Expenses] add column [OcrHotelNights] numeric  NULL");
			// These ExpensePendings columns rely on the table created by an earlier script.
			// Running this script on a database without that table fails.
			scriptMaster34.Add("alter table [ExpensePendings] add column [FuelVolume] decimal(18,2)  NULL;");
			// HotelNights is integer: a written '2' is stored as the integer 2.
			scriptMaster34.Add("alter table [ExpensePendings] add column [HotelNights] integer  NULL;");
			scriptMaster34.Add("alter table [ExpensePendings] add column [HotelTaxAmount] decimal(18,2)  NULL;");
			_scripts.Add(scriptMaster34);

			// ----------------------------------

			List<string> scriptMaster35 = new List<string>();
			// "ADD" without "COLUMN" is accepted by SQLite. The tabs and extra spaces inside the
			// statement are ignored.
			scriptMaster35.Add("ALTER TABLE [Entities_Company]	ADD [MileageRebillablePriceMethod] nvarchar NULL;");
			scriptMaster35.Add("ALTER TABLE [Entities_Company]	ADD [MileageRebillableDefaultPrice] decimal(18,2)  NULL;");
			// AxeValeurs_Client gets its own price column. It is separate from the company default
			// price added two statements above, and nothing links the two.
			scriptMaster35.Add("ALTER TABLE [AxeValeurs_Client]	ADD    [MileageRebillablePrice] decimal(18,2)  NULL;");
			// AxePreFills gets Type and AxeValeurID. AxeValeurID is a plain int with no REFERENCES
			// clause, so no foreign-key check applies to it.
			scriptMaster35.Add("ALTER TABLE [AxePreFills] ADD    [Type] nvarchar  NULL;");
			scriptMaster35.Add("ALTER TABLE [AxePreFills] ADD    [AxeValeurID] int  NULL;");
			// The leading space is harmless: SQLite skips whitespace before the statement.
			scriptMaster35.Add(" ALTER TABLE [AxeValeurs]	ADD    [ImpactRebillableValue] nvarchar NULL;");
			scriptMaster35.Add(" ALTER TABLE [AxeValeurs]	ADD    [UserCanChangeRebillable] bit  NULL;");
			// The extra spaces after ADD are ignored, like the tabs above. The column added is
			// ImpactRebillableRankOrder on Axes.
			scriptMaster35.Add(" ALTER TABLE [Axes] ADD     [ImpactRebillableRankOrder] int  NULL;");
			_scripts.Add(scriptMaster35);

			// ----------------------------------

			List<string> scriptMaster36 = new List<string>();
			// The confidence index is numeric: 0.875 is stored as a real, and rows from before the
			// script keep NULL.
			scriptMaster36.Add("alter table [Expenses] add column [PredictiveVerificationConfidenceIndex] numeric  NULL");
			scriptMaster36.Add("alter table [Expenses] add column [OcrAmountRead] bit  NULL");
			// No CHECK constraint relates the three PredictiveVerification company columns, so any
			// combination of values is accepted.
			scriptMaster36.Add("alter table [Entities_Company] add column [PredictiveVerificationRank3MaximumAmount] numeric NULL");
			scriptMaster36.Add("alter table [Entities_Company] add column [PredictiveVerificationRank3MinimumConfidence] numeric  NULL");
			scriptMaster36.Add("alter table [Entities_Company] add column [PredictiveVerificationRank2MinimumConfidence] numeric  NULL");
			_scripts.Add(scriptMaster36);

			// ----------------------------------

			List<string> scriptMaster37 = new List<string>();
			scriptMaster37.Add("alter table [Entities_Company] add column [PredictiveVerificationForfeitScore] numeric  NULL");
			// Even a one-statement script needs its own _scripts.Add call; without it, the
			// statement would never be in the list.
			_scripts.Add(scriptMaster37);

			// ----------------------------------

			List<string> scriptMaster38 = new List<string>();
			// OcrSiren, OcrSiret and OcrTvaIntra are text columns, so identifiers written as text
			// keep their leading zeros. A NUMERIC column would turn '012' into the integer 12.
			scriptMaster38.Add("alter table [Expenses] add column [OcrSiren] nvarchar  NULL;");
			scriptMaster38.Add("alter table [Expenses] add column [OcrSiret] nvarchar  NULL;");
			scriptMaster38.Add("alter table [Expenses] add column [OcrTvaIntra] nvarchar  NULL;");
			scriptMaster38.Add("alter table [Expenses] add column [OcrDescription] nvarchar  NULL;");
			scriptMaster38.Add("alter table [Expenses] add column [OcrCodeActivite] nvarchar  NULL;");
			scriptMaster38.Add("alter table [Expenses] add column [OcrTypeCategSuggere] nvarchar  NULL;");
			// The last statement goes to Accounts rather than Expenses and has no trailing
			// semicolon. The script needs both tables.
			scriptMaster38.Add("alter table [Accounts] add column [SmartScanReadVendor] bit  NULL");
			_scripts.Add(scriptMaster38);

			// ----------------------------------

			List<string> scriptMaster39 = new List<string>();
			// AllowUserWithoutMail goes to Accounts; the two flags after it go to Entities_User.
			scriptMaster39.Add("alter table [Accounts] add column [AllowUserWithoutMail] bit  NULL;");
			scriptMaster39.Add("alter table [Entities_User] add column [NeedPasswordReset] bit  NULL;");
			scriptMaster39.Add("alter table [Entities_User] add column [GeneratedMail] bit  NULL;");
			_scripts.Add(scriptMaster39);

			// ----------------------------------

			List<string> scriptMaster40 = new List<string>();
			// UniqueID is added as nullable, so rows created before this script keep NULL until
			// they are filled again.
			scriptMaster40.Add("alter table [PerDiemAmounts] add column [UniqueID] nvarchar  NULL;");
			_scripts.Add(scriptMaster40);

			// ----------------------------------

			List<string> scriptMaster41 = new List<string>();
			// A foreign key added by ALTER TABLE is valid here because the new column's default is
			// NULL.
			scriptMaster41.Add("ALTER TABLE [ExpenseCategoryLimits] ADD COLUMN [AxeValeurID] INTEGER REFERENCES [AxeValeurs]([ID]);");
			// ForfeitAmount is NOT NULL with no default, which is allowed only because the table
			// is new and empty.
			scriptMaster41.Add("CREATE TABLE [AxeValeurForfeits](  [ID] INTEGER PRIMARY KEY AUTOINCREMENT NOT NULL,   [AxeValeurID] INTEGER NOT NULL REFERENCES [AxeValeurs]([ID]),   [ExpenseCategoryID] INTEGER NOT NULL REFERENCES [ExpenseCategories]([ID]),   [ForfeitAmount] DECIMAL(20, 2) NOT NULL,   [UniqueID] NVARCHAR NOT NULL);");
			// The script adds a foreign-key column and a table. AxeValeurForfeits references
			// AxeValeurs and ExpenseCategories, which earlier scripts already alter, so both exist
			// when this one runs.
			_scripts.Add(scriptMaster41);

			// ----------------------------------

			List<string> script74 = new List<string>();
			// Login is nullable text with no UNIQUE constraint, and ADD COLUMN cannot add one, so
			// two users may hold the same login.
			script74.Add("ALTER TABLE Entities_User ADD COLUMN [Login] nvarchar  NULL");
			_scripts.Add(script74);
			
			// ----------------------------------

			List<string> scriptMaster444 = new List<string>();
			// PublicApiAllowedIP is a single nvarchar column. Any list of addresses is stored as
			// one text value, in whatever form the writer uses.
			scriptMaster444.Add("ALTER TABLE Accounts ADD COLUMN [PublicApiAllowedIP] nvarchar NULL");
			scriptMaster444.Add("ALTER TABLE Expenses ADD COLUMN MileageGoogleMapsDistanceCalculated numeric NULL;");
			// ShowGMapsAlert on AxeStatusInCategs and AlertDistance on Expenses are both nullable
			// bits; only their tables differ.
			scriptMaster444.Add("ALTER TABLE AxeStatusInCategs ADD COLUMN ShowGMapsAlert bit NULL;");
			scriptMaster444.Add("ALTER TABLE Expenses ADD COLUMN AlertDistance bit NULL;");
			scriptMaster444.Add("ALTER TABLE Entities_Company ADD COLUMN PredictiveVerificationMileageType nvarchar  NULL;");
			// Five columns across Accounts, Expenses, AxeStatusInCategs and Entities_Company; all
			// four tables must exist for the script to complete.
			_scripts.Add(scriptMaster444);
			
			// ----------------------------------

			List<string> scriptMaster530 = new List<string>();
			// AlertPerDiemMealExpenseID is bigint, the same type as AlertCloneExpenseID added by
			// an earlier script.
			scriptMaster530.Add("alter table [Expenses] add column [AlertPerDiemMealExpenseID] bigint  NULL;");
			// TipAmount is nvarchar on Expenses but numeric on ExpensePendings two lines below, so
			// the same amount is text in one table and a number in the other.
			scriptMaster530.Add("alter table [Expenses] add column [TipAmount] nvarchar  NULL;");
			scriptMaster530.Add("alter table [Expenses] add column [OcrTipAmount] numeric  NULL;");
			// This ALTER depends on ExpensePendings, created several scripts earlier, so it has to
			// stay after that script in the list.
			scriptMaster530.Add("alter table [ExpensePendings] add column [TipAmount] numeric  NULL;");
			// The tab inside the statement is whitespace to SQLite and does not become part of the
			// column name.
			scriptMaster530.Add("alter table [ExpensePerDiemExpenses] add column	[AdditionalReimbursmentAmountCalculated] numeric  NULL;");
			// AdditionalReimbursmentVariableID is a plain integer with no REFERENCES clause, so it
			// is not checked against PerDiemVariables.
			scriptMaster530.Add("alter table [ExpensePerDiemExpenses] add column	[AdditionalReimbursmentVariableID] integer  NULL;");
			scriptMaster530.Add("alter table [PerDiemVariables] add column [AdditionalIsFixedAmount] bit  NULL;");
			scriptMaster530.Add("alter table [PerDiemVariables] add column [AdditionalFixedAmount] numeric NULL;");
			scriptMaster530.Add("alter table [PerDiemVariables] add column [AdditionalPercentage] numeric NULL;");
			scriptMaster530.Add("alter table [PerDiemVariables] add column [AdditionalApplyOnPerDiemPlaceID] integer  NULL;");
			scriptMaster530.Add("alter table [PerDiemVariables] add column [AdditionalInputPlaceName] nvarchar  NULL;");
			// PerDiemPlaces and PerDiemVariables gain a nullable UniqueID, like the PerDiemAmounts
			// column added earlier. Rows from before keep NULL.
			scriptMaster530.Add("alter table [PerDiemPlaces] add column [UniqueID] nvarchar  NULL;");
			scriptMaster530.Add("alter table [PerDiemVariables] add column [UniqueID] nvarchar  NULL;");
			scriptMaster530.Add("alter table [Entities_Company] add column [CompanyCode] nvarchar  NULL;");
			// Fourteen column adds over six tables form this script.
			_scripts.Add(scriptMaster530);

			// ----------------------------------

			List<string> script578 = new List<string>();
			// An nvarchar column with no NULL clause is still nullable. Leaving out NULL has the
			// same effect as the explicit 'NULL' used in other scripts.
			script578.Add("ALTER TABLE Accounts ADD COLUMN [ContactOrigin] nvarchar;");
			script578.Add("ALTER TABLE Accounts ADD COLUMN [EbpSubscriptionClientCode] nvarchar;");
			script578.Add("ALTER TABLE Accounts ADD COLUMN [EbpSubscriptionQuoteNumber] nvarchar;");
			script578.Add("ALTER TABLE Accounts ADD COLUMN [EbpServiceProvisionClientCode] nvarchar;");
			script578.Add("ALTER TABLE Accounts ADD COLUMN [EbpServiceProvisionQuoteNumber] nvarchar;");
			// All five statements target Accounts, so this script changes one table only.
			_scripts.Add(script578);

			// -----------------------

			List<string> script582 = new List<string>();
			// The two refill columns are numeric: 6.4 is stored as a real, and a distance of 500
			// as the integer 500.
			script582.Add("ALTER TABLE Expenses ADD COLUMN [FuelAverageConsumptionSinceLastRefill] numeric;");
			script582.Add("ALTER TABLE Expenses ADD COLUMN [MileageDistanceSinceLastRefill] numeric;");
			_scripts.Add(script582);

			// -----------------------

			List<string> script592 = new List<string>();
			script592.Add("ALTER TABLE PerDiems ADD COLUMN [UpdateCode] nvarchar NULL;");								// mise à jour de l'indemnité journalière
			// DailyAllowanceLastAutoUpdate is nvarchar, not datetime, so whatever it holds is kept
			// as text under TEXT affinity.
			script592.Add("ALTER TABLE Entities_Company ADD COLUMN [DailyAllowanceLastAutoUpdate] nvarchar NULL;");	// mise à jour de l'indemnité journalière
			script592.Add("ALTER TABLE PerDiemVariables ADD COLUMN [SpecificCode] nvarchar  NULL;");
			_scripts.Add(script592);

			// -----------------------

			List<string> script5104 = new List<string>();
			// The column refers back to PerDiemVariables itself. It is nullable, so existing rows
			// are not affected.
			script5104.Add("ALTER TABLE PerDiemVariables ADD COLUMN [DeductionApplyIfApplyPerDiemVariableID] int  REFERENCES [PerDiemVariables]([ID]);");
			_scripts.Add(script5104);


			// -----------------------

			List<string> script610 = new List<string>();
			// CanDefineHisAnalytics is nvarchar, unlike the bit permission flags elsewhere, so it
			// stores text values.
			script610.Add("ALTER TABLE [Entities_User] ADD COLUMN [CanDefineHisAnalytics] nvarchar  NULL;");
			script610.Add("ALTER TABLE [AxeStatusInCategs] ADD COLUMN [PrefillType] nvarchar NULL;");
			// PrefillAxeValeurID is an int with no REFERENCES clause, so its value is not checked
			// against AxeValeurs.
			script610.Add("ALTER TABLE [AxeStatusInCategs] ADD COLUMN [PrefillAxeValeurID] int  NULL;");
			script610.Add("ALTER TABLE [Axes] ADD COLUMN [ApplyDefaultAxeValueIfStatusHidden] bit  NULL;");
			_scripts.Add(script610);


            // -----------------------

            List<string> script625 = new List<string>();
            // ID is INTEGER PRIMARY KEY without AUTOINCREMENT. It aliases the rowid, so SQLite
            // assigns a value when none is given but may reuse the value of a deleted top row.
            script625.Add("CREATE TABLE [VehiculeDocuments](  [ID] INTEGER PRIMARY KEY NOT NULL,   [VehiculeID] INTEGER NOT NULL REFERENCES [Vehicules]([ID]),   [Type] NVARCHAR2 NOT NULL COLLATE NOCASE,   [Comment] NVARCHAR2 COLLATE NOCASE,   [Document_ID] NVARCHAR2(80) NOT NULL COLLATE NOCASE REFERENCES [Documents]([ID]));");
            // Document_ID is NVARCHAR2(80) and references Documents, which makes it a text link.
            // VehiculeID is an integer link to Vehicules.
            _scripts.Add(script625);

			// *****************************
			List<string> script636 = new List<string>();
			// The script starts with Workflows and WorkflowSteps columns, then creates
			// WorkflowStepAxeValeurs, and ends with the validation step and report tables.
			script636.Add("alter table Workflows ADD COLUMN ApproveBeforeCheck bit null;");
			script636.Add("alter table WorkflowSteps ADD COLUMN [ConditionType] nvarchar  NULL;");
			script636.Add("alter table WorkflowSteps ADD COLUMN [Split] bit  NULL;");
			script636.Add("alter table WorkflowSteps ADD COLUMN [ConditionSatisfiedType] nvarchar  NULL;");
			// ConditionSatisfiedUserID is a plain int column; no foreign key ties it to
			// Entities_User.
			script636.Add("alter table WorkflowSteps ADD COLUMN [ConditionSatisfiedUserID] int  NULL;");
			// With no PRIMARY KEY and the type "int IDENTITY(1,1)", SQLite assigns nothing to ID.
			// Inserts must supply it, and duplicates are not rejected.
			script636.Add("CREATE TABLE [WorkflowStepAxeValeurs] ([ID] int IDENTITY(1,1) NOT NULL, [Type] nvarchar  NOT NULL, [UserID] int  NULL, [WorkflowStepID] int  NOT NULL, [AxeValeurID] int  NULL, [AxeID] int  NOT NULL);");
			script636.Add("alter table ExpenseReportValidationSteps ADD COLUMN IsNewWorkflow bit null;");
			script636.Add("alter table ExpenseReports ADD COLUMN WorkflowID int null;");
			// The space after the semicolon is whitespace and changes nothing.
			script636.Add("alter table ExpenseReports ADD COLUMN ApproveBeforeCheck bit null; ");
			_scripts.Add(script636);

			// *****************************
			List<string> script638 = new List<string>();
			// ExpenseReportTypes is bracketed in the first three statements and the step table is
			// not; both forms name their tables the same way.
			script638.Add("ALTER TABLE [ExpenseReportTypes] ADD COLUMN ManagerReminderActivated bit null;");
			script638.Add("ALTER TABLE [ExpenseReportTypes] ADD COLUMN ManagerReminderFirstDelay int null;");
			script638.Add("ALTER TABLE [ExpenseReportTypes] ADD COLUMN ManagerReminderNextDelay int null;");
			script638.Add("alter table ExpenseReportValidationSteps add COLUMN ReminderDate datetime null;");
			// Existing steps get NULL for ReminderCount, not 0, since no default is given.
			script638.Add("alter table ExpenseReportValidationSteps add COLUMN ReminderCount int null;");
			_scripts.Add(script638);

            // *************************
            List<string> scriptMaster639 = new List<string>();
            // AppLogo_ID has the same declared size, nvarchar(80), as Document_ID in
            // VehiculeDocuments, but it carries no REFERENCES clause.
            scriptMaster639.Add("ALTER TABLE Accounts ADD COLUMN [AppLogo_ID] nvarchar(80)  NULL;");
            scriptMaster639.Add("ALTER TABLE Accounts ADD COLUMN [WhiteOrGreyLabel] nvarchar  NULL;");
            scriptMaster639.Add("alter table Accounts ADD COLUMN [EntitiesSize] nvarchar  NULL;");
            _scripts.Add(scriptMaster639);

            // ***********************
            List<string> script641 = new List<string>();
            // This is the first change to MobileDevices in the list. Later scripts add
            // PushDisabled and LastSyncDate to the same table.
            script641.Add("ALTER TABLE MobileDevices ADD COLUMN [AppVersion] nvarchar NULL");
            _scripts.Add(script641);

			// ----------------------------------

			List<string> script643 = new List<string>();
			script643.Add("alter table Accounts add column [PublicApiSecret] nvarchar  NULL");
			// [From] and [To] are SQL keywords, so they must stay bracketed in every query that
			// uses them.
			script643.Add("CREATE TABLE [Wingmen] ([ID] int NOT NULL,  [From] datetime  NOT NULL, [To] datetime  NULL, [UserID] int  NOT NULL, [WingmanID] int  NOT NULL)");
			// Wingmen has no primary key, so nothing stops two rows from sharing an ID. To is
			// nullable while From is required.
			_scripts.Add(script643);

			// ----------------------------------

			List<string> script644 = new List<string>();
			// VatDecimalRound is numeric: a written '2' is stored as the integer 2.
			script644.Add("ALTER TABLE [Countries] ADD COLUMN [VatDecimalRound] numeric  NULL");
			_scripts.Add(script644);

			// ----------------------------------

			List<string> script646 = new List<string>();
			// MissionOrderActivated goes to Accounts; the six report permissions that follow go to
			// ExpenseReportTypes.
			script646.Add("alter table Accounts ADD COLUMN [MissionOrderActivated] bit  NULL;");
			script646.Add("alter table ExpenseReportTypes add COLUMN [CanCreateReport] bit NULL;");
			// CanModifyReportTitle and CanModifyExpense are nvarchar while their neighbours are
			// bit, so these two hold text values rather than 0 or 1.
			script646.Add("alter table ExpenseReportTypes add COLUMN [CanModifyReportTitle] nvarchar NULL;");
			script646.Add("alter table ExpenseReportTypes add COLUMN [CanDeleteReport] bit NULL;");
			script646.Add("alter table ExpenseReportTypes add COLUMN [CanCreateExpense] bit NULL;");
			script646.Add("alter table ExpenseReportTypes add COLUMN [CanModifyExpense] nvarchar  NULL;");
			script646.Add("alter table ExpenseReportTypes add COLUMN [CanDeleteExpense] bit  NULL;");
			_scripts.Add(script646);

			// ----------------------------------

			List<string> script6158 = new List<string>();
			// Creation order matters in this script. AdvancePaymentManualLists comes first because
			// the affectation and payment tables below reference it.
			script6158.Add("CREATE TABLE [AdvancePaymentManualLists](  [ID] INTEGER PRIMARY KEY AUTOINCREMENT NOT NULL,   [UniqueID] NVARCHAR NOT NULL,   [Deleted] DATETIME,   [AffectedUserID] INTEGER NOT NULL REFERENCES [Entities_User]([ID]),   [CompanyID] INTEGER NOT NULL REFERENCES [Entities_Company]([ID]),   [InternalID] INTEGER NOT NULL,   [CreationUserID] INTEGER NOT NULL REFERENCES [Entities_User]([ID]),   [CreationDate] DATETIME NOT NULL);");
			// AdvancePaymentManualAffectations needs both ExpenseReports and the manual list table
			// from the statement above. Every row requires an affectation date.
			script6158.Add("CREATE TABLE [AdvancePaymentManualAffectations](  [ID] INTEGER PRIMARY KEY AUTOINCREMENT NOT NULL,   [UniqueID] NVARCHAR NOT NULL,   [ExpenseReportID] INTEGER NOT NULL REFERENCES [ExpenseReports]([ID]),   [AffectationUserID] INTEGER NOT NULL REFERENCES [Entities_User]([ID]),   [AffectationDate] DATETIME NOT NULL,   [AdvancePaymentManualListID] INTEGER NOT NULL REFERENCES [AdvancePaymentManualLists]([ID]));");
			// AdvancePayments has several optional links (report, manual list, affected user,
			// originating report). All are nullable, so a payment can exist with none of them set.
			script6158.Add("CREATE TABLE [AdvancePayments](  [ID] INTEGER PRIMARY KEY AUTOINCREMENT NOT NULL,   [Type] NVARCHAR NOT NULL,   [Amount] NUMERIC NOT NULL,   [Deleted] DATETIME,   [Date] DATETIME NOT NULL,   [Explanation] NVARCHAR NOT NULL,   [Comment] NVARCHAR,   [CreationUserID] INTEGER NOT NULL REFERENCES [Entities_User]([ID]),   [ExpenseReportID] INTEGER REFERENCES [ExpenseReports]([ID]),   [CompanyID] INTEGER NOT NULL REFERENCES [Entities_Company]([ID]),   [DeviseID] INTEGER NOT NULL REFERENCES [Devises]([ID]),   [UniqueID] NVARCHAR,   [AdvancePaymentManualListID] INTEGER REFERENCES [AdvancePaymentManualLists]([ID]),   [UserDeviseConvRate] NUMERIC,   [UserDeviseID] BIGINT REFERENCES [Devises]([ID]),   [AffectedUserID] INTEGER REFERENCES [Entities_User]([ID]),   [AdvanceCreatedFromReportID] INTEGER REFERENCES [ExpenseReports]([ID]));");
			script6158.Add("ALTER TABLE [Accounts] ADD COLUMN [AdvancePaymentMode] nvarchar  NULL;");
			// AdvancePaymentRequestActivated has no NULL clause and no default, so existing report
			// types read NULL.
			script6158.Add("ALTER TABLE [ExpenseReportTypes] ADD COLUMN [AdvancePaymentRequestActivated] bit;");
			// AdvancePaymentFileDocuments must exist before AdvancePaymentFiles, which references
			// both it and AdvancePayments.
			script6158.Add("CREATE TABLE [AdvancePaymentFileDocuments](  [ID] INTEGER PRIMARY KEY AUTOINCREMENT NOT NULL,   [Type] NVARCHAR2 NOT NULL,   [CreationDate] DATETIME NOT NULL,   [DocumentID] NVARCHAR2 NOT NULL REFERENCES [Documents]([ID]),   [CreationUserID] INTEGER NOT NULL REFERENCES [Entities_User]([ID]),   [AccountID] INTEGER NOT NULL REFERENCES [Accounts]([ID]));");
			// Each AdvancePaymentFiles row pairs one payment with one file document. Both links
			// are NOT NULL, so neither side can be left empty.
			script6158.Add("CREATE TABLE [AdvancePaymentFiles](  [ID] INTEGER PRIMARY KEY AUTOINCREMENT NOT NULL,   [AdvancePaymentID] INTEGER NOT NULL REFERENCES [AdvancePayments]([ID]),   [AdvancePaymentFileDocumentID] INTEGER NOT NULL REFERENCES [AdvancePaymentFileDocuments]([ID]));");
			// AdvancePaymentRequests requires a report, a requester, an amount, a currency and a
			// comment on every insert. Apart from the generated ID, only Deleted may be NULL.
			script6158.Add("CREATE TABLE [AdvancePaymentRequests](  [ID] INTEGER PRIMARY KEY AUTOINCREMENT NOT NULL,   [UniqueID] NVARCHAR2 NOT NULL,   [RequestDate] DATETIME NOT NULL,   [RequestUserID] INTEGER NOT NULL REFERENCES [Entities_User]([ID]),   [AmountRequested] NUMERIC NOT NULL,   [DeviseID] INTEGER NOT NULL REFERENCES [Devises]([ID]),   [RequestComment] NVARCHAR2 NOT NULL,   [ExpenseReportID] INTEGER NOT NULL REFERENCES [ExpenseReports]([ID]),   [Deleted] DATETIME);");
			// This table declares no keys or foreign keys. Uniqueness of ID and the link to
			// AdvancePaymentRequests rest entirely on the writer.
			script6158.Add("CREATE TABLE [AdvancePaymentRequestUpdates](  [ID] INTEGER NOT NULL, [UniqueID] NVARCHAR2 NOT NULL,   [UpdateDate] DATETIME NOT NULL,   [UpdateUserID] INTEGER NOT NULL,   [AdvancePaymentRequestID] INTEGER NOT NULL,   [AmountUpdated] NUMERIC NOT NULL,   [CommentUpdated] NVARCHAR2 NOT NULL);");
			// Seven tables and two columns make up this script.
			_scripts.Add(script6158);

			// ----------------------------------

			List<string> script65179 = new List<string>();
			// PartnerID on Plans is a plain int with no REFERENCES clause.
			script65179.Add("ALTER TABLE Plans ADD column [PartnerID] int  NULL;");
			_scripts.Add(script65179);

			// ----------------------------------

			List<string> script6197 = new List<string>();
			// The singular and plural TradCode columns are separate nullable text columns on
			// Accounts.
			script6197.Add("alter table Accounts ADD COLUMN [MissionOrderSingularNameTradCode] nvarchar  NULL;");
			script6197.Add("alter table Accounts ADD COLUMN [MissionOrderPluralNameTradCode] nvarchar  NULL;");
			// The double spaces after ADD and after COLUMN are ignored by the parser.
			script6197.Add("ALTER TABLE [Roles] ADD  COLUMN  [CanAddMissionOrder] bit  NULL;");
			script6197.Add("ALTER TABLE [Roles] ADD  COLUMN  [CanAddProviderInvoice] bit  NULL;");
			script6197.Add("ALTER TABLE [Roles] ADD  COLUMN  [CanApproveMissionOrder] bit  NULL;");
			script6197.Add("ALTER TABLE [Roles] ADD  COLUMN  [CanApproveProviderInvoice] bit  NULL;");
			script6197.Add("ALTER TABLE [Roles] ADD  COLUMN  [CanValidateMissionOrder] bit  NULL;");
			script6197.Add("ALTER TABLE [Roles] ADD  COLUMN  [CanValidateProviderInvoice] bit  NULL;");
			script6197.Add("ALTER TABLE [Roles] ADD  COLUMN  [CanComptabiliserMissionOrder] bit  NULL;");
			// Eight role permission bits are added in a row. Each is nullable, so existing roles
			// read NULL for all eight until a value is written.
			script6197.Add("ALTER TABLE [Roles] ADD  COLUMN  [CanComptabiliserProviderInvoice] bit  NULL;");
			script6197.Add("ALTER TABLE [ExpenseReportTypes] ADD COLUMN [MasterType] nvarchar  NULL;");
			script6197.Add("ALTER TABLE [VehiculeBaremKms] ADD COLUMN [PerTrip] bit  NULL;");
			// AutoCreateExpenseCount is an int: a count written as '3' becomes the integer 3.
			script6197.Add("ALTER TABLE [ExpenseCategories] ADD COLUMN [AutoCreateExpenseCount] int  NULL;");
			script6197.Add("ALTER TABLE [ExpenseCategories] ADD COLUMN AutoCreateExpenseAllowDelete bit NULL;");
			// Fourteen statements across Accounts, Roles, ExpenseReportTypes, VehiculeBaremKms and
			// ExpenseCategories make up this script.
			_scripts.Add(script6197);

			// ----------------------------------

			List<string> script61100 = new List<string>();
			// AutoCreated starts as NULL on every expense that existed before this script.
			script61100.Add("alter table Expenses ADD COLUMN [AutoCreated] bit  NULL;");
			_scripts.Add(script61100);

			// ----------------------------------

			List<string> script61102 = new List<string>();
			script61102.Add("ALTER TABLE [Entities_Company] ADD COLUMN [UsersCanInputBankInfo] bit  NULL;");
			_scripts.Add(script61102);

            // ----------------------------------

            List<string> script61115 = new List<string>();
            // The tabs after the semicolon lie in the C# source, outside the SQL string, so they
            // have no effect on the statement.
            script61115.Add("ALTER TABLE [ExpenseReportTypes] ADD COLUMN [ExpensesLinkedToMissionOrder] nvarchar  NULL;");		
			script61115.Add("ALTER TABLE [ExpenseReportTypes] ADD COLUMN [DefaultNameFormat] nvarchar  NULL;");
			script61115.Add("ALTER TABLE [ExpenseReportTypes] ADD COLUMN [MissionOrderValidityPeriod] int  NULL;");
			// ExpensePreApprovedByExpenseID is bigint, like the other expense link columns, and
			// has no REFERENCES clause.
			script61115.Add("ALTER TABLE [Expenses] ADD COLUMN [ExpensePreApprovedByExpenseID] bigint  NULL;");
			script61115.Add("ALTER TABLE [ExpenseReportValidationSteps] ADD COLUMN [MissionOrderConsideredExpiredDate] datetime NULL;");
			script61115.Add("ALTER TABLE [Workflows] ADD COLUMN [ReportMasterType] nvarchar  NULL;");
			// DetailExpenseReportID is an int and, like the other link columns here, has no
			// foreign key.
			script61115.Add("ALTER TABLE Expenses ADD COLUMN [DetailExpenseReportID] int  NULL;");
			// [Partners] must already exist. Its Type column is nvarchar(35), a size SQLite
			// records but does not enforce.
			script61115.Add("ALTER TABLE [Partners] ADD COLUMN [Type] nvarchar(35)  NULL;");  // for version 6.3 - in case we use Partnerships instead of MCVs
			_scripts.Add(script61115);

			// ----------------------------------

			List<string> script61124 = new List<string>();
			script61124.Add("ALTER TABLE [ExpenseReportTypes] ADD COLUMN [NotifyInternalGuest] bit  NULL;");
			// The three Submission day settings are smallint, which gives INTEGER affinity. SQLite
			// does not cap them at 32767.
			script61124.Add("ALTER TABLE [ExpenseReportTypes] ADD COLUMN [SubmissionReminderDay] smallint  NULL;");
			script61124.Add("ALTER TABLE [ExpenseReportTypes] ADD COLUMN [SubmissionMaxDay] smallint  NULL;");
			script61124.Add("ALTER TABLE [ExpenseReportTypes] ADD COLUMN [SubmissionOpenDurationInDay] smallint  NULL;");
			script61124.Add("ALTER TABLE [ExpenseReportTypes] ADD COLUMN [SubmissionReminderActivated] bit  NULL;");
			_scripts.Add(script61124);

			// ----------------------------------

			List<string> script61134 = new List<string>();
			// "int IDENTITY(1,1) PRIMARY KEY" is not exactly "INTEGER PRIMARY KEY", so this ID is
			// not a rowid alias and is not auto-assigned. Every insert must give an ID.
			script61134.Add("CREATE TABLE [FlatRateDeductionTemplates] ([ID] int IDENTITY(1,1)  PRIMARY KEY  NOT NULL, [CreationDate] datetime  NOT NULL, [UniqueID] text  NOT NULL, [Name] nvarchar(100)  NOT NULL, [Deleted] datetime NULL, [AccountID] int  NOT NULL REFERENCES [Accounts]([ID]));");
			// Each amount row belongs to one template through a NOT NULL foreign key. AppliesFrom
			// lets a template have several amounts.
			script61134.Add("CREATE TABLE [FlatRateDeductionTemplateAmounts] ([ID] int IDENTITY(1,1) PRIMARY KEY NOT NULL, [Amount] decimal(18,2)  NOT NULL, [AppliesFrom] datetime  NOT NULL, [FlatRateDeductionTemplateID] int  NOT NULL REFERENCES [FlatRateDeductionTemplates]([ID]));");
			// This references the table created two statements earlier in the same script, so the
			// two statements must stay in this order.
			script61134.Add("ALTER TABLE [ExpenseCategories] ADD COLUMN [FlatRateDeductionTemplateId] integer  NULL REFERENCES [FlatRateDeductionTemplates]([ID]);");
			_scripts.Add(script61134);

			// ----------------------------------

			List<string> script61135 = new List<string>();
			// DeductionAmountApplied is numeric and nullable; existing expenses read NULL, not 0.
			script61135.Add("ALTER TABLE [Expenses] ADD COLUMN DeductionAmountApplied numeric NULL;");
			_scripts.Add(script61135);

			// ----------------------------------

			List<string> script400 = new List<string>();
			// ExternalReference is nvarchar(255) with no UNIQUE constraint, so several accounts
			// may hold the same reference.
			script400.Add("alter table Accounts add column [ExternalReference] nvarchar(255)  NULL;");
			_scripts.Add(script400);

			// ----------------------------------

			List<string> script7_1 = new List<string>();
			// ExpensesLinkedToMissionOrder is added here to ExpenseCategories. A column of the
			// same name went to ExpenseReportTypes in an earlier script, and the two are
			// independent.
			script7_1.Add("ALTER TABLE ExpenseCategories ADD COLUMN ExpensesLinkedToMissionOrder nvarchar(50)  NULL;");
			// The time columns are nvarchar(10), so a time like '14:35' is kept as text. The size
			// 10 is not enforced.
			script7_1.Add("ALTER TABLE Expenses ADD COLUMN PlaneDepartureTime nvarchar(10)  NULL;");
			script7_1.Add("ALTER TABLE Expenses ADD COLUMN PlaneArrivalTime nvarchar(10)  NULL;");
			script7_1.Add("ALTER TABLE Expenses ADD COLUMN TrainDepartureTime nvarchar(10)  NULL;");
			script7_1.Add("ALTER TABLE Expenses ADD COLUMN TrainArrivalTime nvarchar(10)  NULL;");
			// RentalCarDeparture and RentalCarArrival are nvarchar(256), wider text columns than
			// the nvarchar(10) time columns around them.
			script7_1.Add("ALTER TABLE Expenses ADD COLUMN RentalCarDeparture nvarchar(256)  NULL;");
			script7_1.Add("ALTER TABLE Expenses ADD COLUMN RentalCarArrival nvarchar(256)  NULL;");
			script7_1.Add("ALTER TABLE Expenses ADD COLUMN RentalCarDepartureTime nvarchar(10)  NULL;");
			script7_1.Add("ALTER TABLE Expenses ADD COLUMN RentalCarArrivalTime nvarchar(10)  NULL;");
			// Statements beginning with "--" are SQL comments: SQLite treats each one as an empty
			// statement and changes nothing.
			script7_1.Add("--CREATE TABLE Expensesbackup(  [ID] integer PRIMARY KEY AUTOINCREMENT NOT NULL,   [CreationDate] datetime NOT NULL,   [LastModificationDate] datetime,   [Deleted] datetime,   [UniqueID] nvarchar NOT NULL COLLATE NOCASE,   [ExpenseDate] datetime,   [ExpenseType] nvarchar NOT NULL COLLATE NOCASE,   [Description] nvarchar COLLATE NOCASE,   [Comment] nvarchar COLLATE NOCASE,   [Reference] nvarchar NOT NULL COLLATE NOCASE,   [AmountTTC] numeric,   [UserDeviseConvRate] numeric,   [UserDeviseID] integer NOT NULL REFERENCES [Devises]([ID]),   [ImputCompanyDeviseConvRate] numeric,   [ImputCompanyDeviseID] integer NOT NULL REFERENCES [Devises]([ID]),   [AmountReimbursableCalculated] numeric,   [AmountReimbursableEffective] numeric,   [IsRebillable] bit,   [IsReimbursable] bit,   [IsForeignExpense] bit,   [ExpenseReportTypeID] integer NOT NULL REFERENCES [ExpenseReportTypes]([ID]),   [ExpenseCategoryID] integer REFERENCES [ExpenseCategories]([ID]),   [ExpenseReportID] integer REFERENCES [ExpenseReports]([ID]),   [DeviseID] integer NOT NULL REFERENCES [Devises]([ID]),   [AccountingAccount] nvarchar COLLATE NOCASE,  [PlaneFlightNumber] nvarchar COLLATE NOCASE,  [PlaneDeparture] nvarchar COLLATE NOCASE,   [PlaneArrival] nvarchar COLLATE NOCASE,   [PlaneCompany] nvarchar COLLATE NOCASE,   [FuelVehiculeID] integer REFERENCES [Vehicules]([ID]),   [FuelVolume] nvarchar COLLATE NOCASE,   [FuelMileage] nvarchar COLLATE NOCASE,   [HotelNights] nvarchar COLLATE NOCASE,   [RentalCarBrand] nvarchar COLLATE NOCASE,   [RentalCarModel] nvarchar COLLATE NOCASE,   [RentalCarCompany] nvarchar COLLATE NOCASE,   [RentalCarVehiculeTypeID] integer REFERENCES [VehiculeTypes]([ID]),   [MealInternalGuests] nvarchar COLLATE NOCASE,  [MealExternalGuests] nvarchar COLLATE NOCASE,  [TrainNumber] nvarchar COLLATE NOCASE,   [TrainDeparture] nvarchar COLLATE NOCASE,  [TrainArrival] nvarchar COLLATE NOCASE,   [ParentExpenseID] integer REFERENCES [Expenses]([ID]),   [IsIncomplete] bit,   [MileageVehiculeID] integer REFERENCES [Vehicules]([ID]),   [MileageDistance] numeric,   [MileageRateImputed] numeric,   [MileageIsStartedFromHome] bit,   [MileageIsReturnedToHome] bit,   [PlafondIsRaised] bit NOT NULL,   [PlafondRaisedDate] datetime,   [PlafondRaisingUserID] integer REFERENCES [Entities_User]([ID]),   [AffectedUserID] integer NOT NULL REFERENCES [Entities_User]([ID]),   [CreationUserID] integer NOT NULL REFERENCES [Entities_User]([ID]),  [TimeQuantity] numeric,   [TimePeriod] nvarchar COLLATE NOCASE,   [TimeRate] numeric,   [MileageDistanceDeducted] NUMERIC,   [MealType] smallint,   [AlertVat] bit,   [AlertDayOff] nvarchar,   [AlertCloneExpenseID] bigint,   [OcrTaxes] nvarchar,   [OcrCurrency] nvarchar,   [OcrAmountTTC] numeric,   [OcrDate] nvarchar,   [OcrFuelVolume] numeric,   [ForfeitQty] int,   [CompanyConvRateCalculated] numeric,   [UserConvRateCalculated] numeric,   [VisitedPlace] nvarchar,   [ChosenPlace] nvarchar,   [AppliedRate] nvarchar,   [AxeVehiculeID] int REFERENCES [Vehicules]([ID]),   [HotelTaxAmount] nvarchar,   [OcrHotelTaxAmount] numeric,   [OcrHotelNights] numeric,   [PredictiveVerificationConfidenceIndex] numeric,   [OcrAmountRead] bit,   [OcrSiren] nvarchar,   [OcrSiret] nvarchar,   [OcrTvaIntra] nvarchar,   [OcrDescription] nvarchar,   [OcrCodeActivite] nvarchar,   [OcrTypeCategSuggere] nvarchar,   [AlertDistance] bit,   [MileageGoogleMapsDistanceCalculated] numeric,   [AlertPerDiemMealExpenseID] bigint,   [TipAmount] nvarchar,   [OcrTipAmount] numeric,   [FuelAverageConsumptionSinceLastRefill] numeric,   [MileageDistanceSinceLastRefill] numeric,   [AutoCreated] bit,   [ExpensePreApprovedByExpenseID] bigint,   [DetailExpenseReportID] int,   [PlaneDepartureTime] nvarchar(10),   [PlaneArrivalTime] nvarchar(10),   [TrainDepartureTime] nvarchar(10),   [TrainArrivalTime] nvarchar(10),   [RentalCarDeparture] nvarchar(256),   [RentalCarArrival] nvarchar(256),   [RentalCarDepartureTime] nvarchar(10),   [RentalCarArrivalTime] nvarchar(10), [DeductionAmountApplied] numeric);");
			// A '--' comment runs to the end of the line or of the input. These strings contain no
			// line break, so the semicolons inside them do not end the comment and nothing after
			// the dashes is parsed.
			script7_1.Add("--INSERT INTO Expensesbackup SELECT * FROM Expenses;");
			script7_1.Add("--DROP TABLE Expenses;");
			script7_1.Add("--CREATE TABLE [Expenses](  [ID] integer PRIMARY KEY AUTOINCREMENT NOT NULL,   [CreationDate] datetime NOT NULL,   [LastModificationDate] datetime,   [Deleted] datetime,   [UniqueID] nvarchar NOT NULL COLLATE NOCASE,   [ExpenseDate] datetime,   [ExpenseType] nvarchar NOT NULL COLLATE NOCASE,   [Description] nvarchar COLLATE NOCASE,   [Comment] nvarchar COLLATE NOCASE,   [Reference] nvarchar NOT NULL COLLATE NOCASE,   [AmountTTC] numeric,   [UserDeviseConvRate] numeric,   [UserDeviseID] integer NOT NULL REFERENCES [Devises]([ID]),   [ImputCompanyDeviseConvRate] numeric,   [ImputCompanyDeviseID] integer NOT NULL REFERENCES [Devises]([ID]),   [AmountReimbursableCalculated] numeric,   [AmountReimbursableEffective] numeric,   [IsRebillable] bit,   [IsReimbursable] bit,   [IsForeignExpense] bit,   [ExpenseReportTypeID] integer NOT NULL REFERENCES [ExpenseReportTypes]([ID]),   [ExpenseCategoryID] integer REFERENCES [ExpenseCategories]([ID]),   [ExpenseReportID] integer REFERENCES [ExpenseReports]([ID]),   [DeviseID] integer NOT NULL REFERENCES [Devises]([ID]),   [AccountingAccount] nvarchar COLLATE NOCASE,   [PlaneFlightNumber] nvarchar COLLATE NOCASE,   [PlaneDeparture] nvarchar COLLATE NOCASE,  [PlaneArrival] nvarchar COLLATE NOCASE,   [PlaneCompany] nvarchar COLLATE NOCASE,   [FuelVehiculeID] integer REFERENCES [Vehicules]([ID]),  [FuelVolume] nvarchar COLLATE NOCASE,   [FuelMileage] nvarchar COLLATE NOCASE,   [HotelNights] nvarchar COLLATE NOCASE,   [RentalCarBrand] nvarchar COLLATE NOCASE,   [RentalCarModel] nvarchar COLLATE NOCASE,   [RentalCarCompany] nvarchar COLLATE NOCASE,  [RentalCarVehiculeTypeID] integer REFERENCES [VehiculeTypes]([ID]),   [MealInternalGuests] nvarchar COLLATE NOCASE,   [MealExternalGuests] nvarchar COLLATE NOCASE,   [TrainNumber] nvarchar COLLATE NOCASE,   [TrainDeparture] nvarchar COLLATE NOCASE,   [TrainArrival] nvarchar COLLATE NOCASE,   [ParentExpenseID] integer REFERENCES [Expenses]([ID]),   [IsIncomplete] bit,   [MileageVehiculeID] integer REFERENCES [Vehicules]([ID]),   [MileageDistance] numeric,   [MileageRateImputed] numeric,   [MileageIsStartedFromHome] bit,   [MileageIsReturnedToHome] bit,   [PlafondIsRaised] bit NOT NULL,   [PlafondRaisedDate] datetime,   [PlafondRaisingUserID] integer REFERENCES [Entities_User]([ID]),   [AffectedUserID] integer NOT NULL REFERENCES [Entities_User]([ID]),   [CreationUserID] integer NOT NULL REFERENCES [Entities_User]([ID]),   [TimeQuantity] numeric,   [TimePeriod] nvarchar COLLATE NOCASE,   [TimeRate] numeric,   [MileageDistanceDeducted] NUMERIC,   [MealType] smallint,   [AlertVat] bit,   [AlertDayOff] nvarchar,   [AlertCloneExpenseID] bigint,   [OcrTaxes] nvarchar,   [OcrCurrency] nvarchar,   [OcrAmountTTC] numeric,   [OcrDate] nvarchar,   [OcrFuelVolume] numeric,   [ForfeitQty] int,   [CompanyConvRateCalculated] numeric,   [UserConvRateCalculated] numeric,   [VisitedPlace] nvarchar,   [ChosenPlace] nvarchar,   [AppliedRate] nvarchar,   [AxeVehiculeID] int REFERENCES [Vehicules]([ID]),   [HotelTaxAmount] nvarchar,   [OcrHotelTaxAmount] numeric,   [OcrHotelNights] numeric,   [PredictiveVerificationConfidenceIndex] numeric,   [OcrAmountRead] bit,   [OcrSiren] nvarchar,   [OcrSiret] nvarchar,   [OcrTvaIntra] nvarchar,   [OcrDescription] nvarchar,   [OcrCodeActivite] nvarchar,   [OcrTypeCategSuggere] nvarchar,   [AlertDistance] bit,   [MileageGoogleMapsDistanceCalculated] numeric,   [AlertPerDiemMealExpenseID] bigint,   [TipAmount] nvarchar,   [OcrTipAmount] numeric,   [FuelAverageConsumptionSinceLastRefill] numeric,   [MileageDistanceSinceLastRefill] numeric,   [AutoCreated] bit,   [ExpensePreApprovedByExpenseID] bigint,   [DetailExpenseReportID] int,   [PlaneDepartureTime] nvarchar(10),   [PlaneArrivalTime] nvarchar(10),   [TrainDepartureTime] nvarchar(10),   [TrainArrivalTime] nvarchar(10),   [RentalCarDeparture] nvarchar(256),   [RentalCarArrival] nvarchar(256),   [RentalCarDepartureTime] nvarchar(10),   [RentalCarArrivalTime] nvarchar(10), [DeductionAmountApplied] numeric);");
			script7_1.Add("--CREATE INDEX [Expenses_IX_FK_ExpenseExpense] ON [Expenses]([ParentExpenseID]);");
			script7_1.Add("--CREATE INDEX [Expenses_IX_FK_ExpenseCategoryExpense] ON [Expenses]([ExpenseCategoryID]);");
			script7_1.Add("--CREATE INDEX [Expenses_IX_FK_ExpenseReportTypeExpense] ON [Expenses]([ExpenseReportTypeID]);");
			script7_1.Add("--CREATE INDEX [Expenses_IX_FK_DeviseExpense1] ON [Expenses]([UserDeviseID]);");
			script7_1.Add("--CREATE INDEX [Expenses_IX_FK_UserExpense] ON [Expenses]([PlafondRaisingUserID]);");
			script7_1.Add("--CREATE INDEX [Expenses_IX_FK_ExpenseUser] ON [Expenses]([AffectedUserID]);");
			script7_1.Add("--CREATE INDEX [Expenses_IX_FK_VehiculeExpense1] ON [Expenses]([MileageVehiculeID]);");
			script7_1.Add("--CREATE INDEX [Expenses_IX_FK_ExpenseReportExpense] ON [Expenses]([ExpenseReportID]);");
			script7_1.Add("--CREATE INDEX [Expenses_IX_FK_VehiculeExpense] ON [Expenses]([FuelVehiculeID]);");
			script7_1.Add("--CREATE INDEX [Expenses_IX_FK_DeviseExpense] ON [Expenses]([DeviseID]);");
			script7_1.Add("--CREATE INDEX [Expenses_IX_FK_DeviseExpense2] ON [Expenses]([ImputCompanyDeviseID]);");
			script7_1.Add("--CREATE INDEX [Expenses_IX_FK_ExpenseCreationUser]  ON [Expenses]([CreationUserID]);");
			script7_1.Add("--CREATE INDEX [Expenses_IX_FK_VehiculeTypeExpense] ON [Expenses]([RentalCarVehiculeTypeID]);");
			script7_1.Add("--INSERT INTO Expenses SELECT * FROM Expensesbackup;");
			script7_1.Add("--DROP TABLE Expensesbackup;");
			// Only these last two statements of the script alter the schema. Existing AxeValeurs
			// rows get NULL validity dates.
			script7_1.Add("alter table [AxeValeurs] add [ValidityDateFrom] datetime  NULL;");
			// ValidityDateTo pairs with ValidityDateFrom above. No CHECK ties them, so a To value
			// earlier than From is accepted.
			script7_1.Add("alter table [AxeValeurs] add [ValidityDateTo] datetime  NULL;");
			_scripts.Add(script7_1);

			// ----------------------------------

			List<string> script7_2 = new List<string>();
			// Both tax code columns are nvarchar(50) on ExpenseReportTypes; existing report types
			// read NULL for each.
			script7_2.Add("ALTER TABLE ExpenseReportTypes ADD COLUMN OtherRatesTaxCode nvarchar(50)  NULL;");
			script7_2.Add("ALTER TABLE ExpenseReportTypes ADD COLUMN NoTaxTaxCode nvarchar(50)  NULL;");
			_scripts.Add(script7_2);

			// ----------------------------------

			List<string> script7_3 = new List<string>();
			// CanRecallUntilStatus is smallint: a status written as '3' is stored as the integer
			// 3.
			script7_3.Add("alter table ExpenseReportTypes add column [CanRecallUntilStatus] smallint  NULL;");
			script7_3.Add("alter table [ExpenseReportValidationSteps] add column [RealValidationUserID] int  NULL;");
			_scripts.Add(script7_3);

			// ----------------------------------

			List<string> script7_4 = new List<string>();
			// CheckDate and CheckUserID start as NULL on every existing expense. CheckUserID has
			// no REFERENCES clause.
			script7_4.Add("ALTER TABLE [Expenses] ADD COLUMN [CheckDate] datetime  NULL;");
			script7_4.Add("ALTER TABLE [Expenses] ADD COLUMN [CheckUserID] int  NULL;");
			script7_4.Add("ALTER TABLE [Accounts] ADD COLUMN [ExpenseCheckFlagActivated] bit  NULL;");
			_scripts.Add(script7_4);

			// ----------------------------------

			List<string> script7_9 = new List<string>();
			// 'add' without 'column' is accepted. Both submission flags are nullable bits.
			script7_9.Add("alter table ExpenseReportTypes add [SubmissionPeriodActivated] bit  NULL;");
			script7_9.Add("alter table ExpenseReportTypes add [SubmissionPeriodIdenticalEachMonth] bit  NULL;");
			// Start and end days are both stored and, as the names say, included. MonthNumber
			// identifies the month each row applies to.
			script7_9.Add("CREATE TABLE [ExpenseReportTypesSubmissionPeriodAlloweds](  [ID] INTEGER PRIMARY KEY AUTOINCREMENT NOT NULL,   [MonthNumber] SMALLINT NOT NULL,   [SubmissionPeriodStartDayIncluded] SMALLINT NOT NULL, [SubmissionPeriodEndDayIncluded] SMALLINT NOT NULL,   [ExpenseReportTypeID] INTEGER NOT NULL REFERENCES [ExpenseReportTypes]([ID]));");
			_scripts.Add(script7_9);

			// ----------------------------------

			List<string> script7_11 = new List<string>();
			// MakeCommentMandatory is a nullable bit on AxeValeurs; existing values read NULL.
			script7_11.Add("ALTER TABLE AxeValeurs ADD COLUMN [MakeCommentMandatory] bit  NULL;");
			_scripts.Add(script7_11);

			// ----------------------------------

			List<string> script7_13 = new List<string>();
			// InternalMailActivated is added to Accounts before the two mail tables are created;
			// neither table refers to that column.
			script7_13.Add("ALTER TABLE [Accounts] ADD [InternalMailActivated] bit  NULL;");
			// CreationReportValidationStepID is NOT NULL, so a conversation can only be stored for
			// an existing validation step.
			script7_13.Add("CREATE TABLE [InternalMailConversations](  [ID] INTEGER PRIMARY KEY AUTOINCREMENT NOT NULL,   [UniqueID] NVARCHAR(255) NOT NULL,   [ExpenseID] INTEGER NOT NULL REFERENCES [Expenses]([ID]),   [CreationUserID] INTEGER NOT NULL REFERENCES [Entities_User]([ID]),   [CreationDate] DATETIME NOT NULL,   [ClosureUserID] INTEGER REFERENCES [Entities_User]([ID]),   [ClosureDate] DATETIME,   [Deleted] DATETIME,   [NotificationCreationDate] DATETIME,   [NotificationClosureDate] DATETIME,   [CreationReportValidationStepID] INTEGER NOT NULL REFERENCES [ExpenseReportValidationSteps]([ID]));");
			// Each message belongs to one conversation through a NOT NULL link, so
			// InternalMailConversations must be created first, as it is in the statement above.
			script7_13.Add("CREATE TABLE [InternalMailMessages](  [ID] INTEGER PRIMARY KEY AUTOINCREMENT NOT NULL,   [UniqueID] NVARCHAR(255) NOT NULL,   [InternalMailConversationID] INTEGER NOT NULL REFERENCES [InternalMailConversations]([ID]),   [CreationDate] DATETIME NOT NULL,   [CreationUserID] INTEGER NOT NULL REFERENCES [Entities_User]([ID]),   [Deleted] DATETIME,   [Message] NVARCHAR NOT NULL,   [NotificationToExpenseOwnerDate] DATETIME,   [NotificationExpenseOwnerAnswerDate] DATETIME);");
			_scripts.Add(script7_13);

			// ----------------------------------

			List<string> script7_14 = new List<string>();
			// The column is stored as text (varchar(15)), not a number. Comparisons and sorting on
			// it are string-based.
			script7_14.Add("ALTER TABLE [Expenses] ADD COLUMN [AxeVehiculeMileage] varchar(15)  NULL");
			_scripts.Add(script7_14);

			// ----------------------------------

			List<string> script7_17 = new List<string>();
			// IsVehiculeLoan and IsVehiculeRental are two independent bits; nothing stops both
			// from being 1 on the same vehicle.
			script7_17.Add("ALTER TABLE [Vehicules] ADD COLUMN [IsVehiculeLoan] bit  NULL;");
			script7_17.Add("ALTER TABLE [Vehicules] ADD COLUMN [IsVehiculeRental] bit  NULL;");
			// VehiculeStatus must come after the Vehicules columns it complements. It references
			// Vehicules, which earlier scripts already alter.
			script7_17.Add("CREATE TABLE [VehiculeStatus](  [ID] INTEGER PRIMARY KEY AUTOINCREMENT NOT NULL,   [UniqueID] NVARCHAR(255) NOT NULL,   [VehiculeID] INTEGER NOT NULL REFERENCES [Vehicules]([ID]),   [Type] NVARCHAR(50) NOT NULL,   [Label] NVARCHAR(255) NOT NULL,   [StartDate] DATETIME NOT NULL,   [Deleted] DATETIME);");
			// AlertVehicleStatus is nvarchar(40) on Expenses. It holds a text value, not a link to
			// a VehiculeStatus row.
			script7_17.Add("ALTER TABLE Expenses ADD COLUMN [AlertVehicleStatus] nvarchar(40)  NULL;");
			// InternalGuests was created by an earlier script, and these two ADD COLUMN statements
			// need it to exist.
			script7_17.Add("ALTER TABLE [InternalGuests] ADD COLUMN [Mail] nvarchar(255)  NULL;");
			script7_17.Add("ALTER TABLE [InternalGuests] ADD COLUMN [Information] nvarchar(255)  NULL;");
			_scripts.Add(script7_17);

			// ----------------------------------

			List<string> script7_23 = new List<string>();
			// RejectOldExpenseAfterInDay is smallint: a delay of 30 is stored as the integer 30.
			script7_23.Add("ALTER TABLE [ExpenseReportTypes] ADD [RejectOldExpenseActivated] bit  NULL;");
			script7_23.Add("ALTER TABLE [ExpenseReportTypes] ADD [RejectOldExpenseAfterInDay] smallint  NULL;");
			_scripts.Add(script7_23);

			// ----------------------------------

			List<string> script7_25 = new List<string>();
			// BankTransactions comes from an earlier script. OriginalAmount has the same
			// decimal(18,2) type as Amount there, and OriginalDeviseID is bigint like DeviseID.
			script7_25.Add("ALTER TABLE [BankTransactions] ADD [OriginalAmount] decimal(18,2)  NULL;");
			script7_25.Add("ALTER TABLE [BankTransactions] ADD [OriginalDeviseID] bigint  NULL;");
			_scripts.Add(script7_25);
			
			// ----------------------------------
			
			List<string> script7_26 = new List<string>();
			// This statement has no trailing semicolon and uses ADD without COLUMN; SQLite accepts
			// both.
			script7_26.Add("ALTER TABLE [Accounts] ADD [ConnectAsActivated] bit  NULL");
			_scripts.Add(script7_26);



			// ----------------------------------

			List<string> script7_29 = new List<string>();
			// WorkInProgressActivated is a nullable bit; existing accounts read NULL.
			script7_29.Add("ALTER TABLE [Accounts] ADD COLUMN [WorkInProgressActivated] bit  NULL");
			_scripts.Add(script7_29);

			// ----------------------------------

			List<string> script7_32 = new List<string>();
			// ExternalDocumentationUrl is varchar(512), which gets TEXT affinity through 'CHAR'.
			// The 512 is not a limit.
			script7_32.Add("ALTER TABLE [Entities_Company] ADD COLUMN [ExternalDocumentationName] nvarchar(255)  NULL;");
			script7_32.Add("ALTER TABLE [Entities_Company] ADD COLUMN [ExternalDocumentationUrl] varchar(512)  NULL;");
			_scripts.Add(script7_32);

			// ----------------------------------

			List<string> script7_33 = new List<string>();
			// VehiculeFuelID on VehiculeBaremKmValues is an int without REFERENCES, so it is not
			// checked against any fuel table.
			script7_33.Add("ALTER TABLE [VehiculeBaremKmValues] ADD COLUMN [VehiculeFuelID] int  NULL;");
			_scripts.Add(script7_33);
			
			// ----------------------------------			

			List<string> script7_34 = new List<string>();
			// AdvancePaymentManualHybridAffectedInDay is an int on Accounts; existing accounts
			// read NULL.
			script7_34.Add("alter table [Accounts] add [AdvancePaymentManualHybridAffectedInDay] int  NULL;");
			_scripts.Add(script7_34);

			// ----------------------------------

			List<string> script7_35 = new List<string>();
			// IsAbroadExpense is a bit on Expenses. A later script adds a column of the same name
			// to ReportingFiles as NVARCHAR(50), so the two hold different kinds of value.
			script7_35.Add("ALTER TABLE [Expenses] ADD [IsAbroadExpense] bit  NULL;");
			// DefaultValue on AxeStatusInCategs is nvarchar with no size; any default value is
			// stored as text.
			script7_35.Add("ALTER TABLE [AxeStatusInCategs] ADD [DefaultValue] nvarchar  NULL;");
			// Every change row holds both the current and the new company and hierarchy. The six
			// indexes below cover each foreign key column.
			script7_35.Add("CREATE TABLE [UserCompanyChanges] ([ID] INTEGER PRIMARY KEY AUTOINCREMENT NOT NULL, [UniqueID] NVARCHAR(255) NOT NULL, [UserID] INTEGER  NOT NULL REFERENCES [Entities_User]([ID]), [RequestDate] DATETIME  NOT NULL, [RequestedByUserID] INTEGER  NOT NULL REFERENCES [Entities_User]([ID]), [PlannedDate] DATETIME  NOT NULL, [NewReportBlockingDate] DATETIME  NOT NULL, [ActualCompanyID] INTEGER  NOT NULL REFERENCES [Entities_Company]([ID]), [NewCompanyID] INTEGER  NOT NULL REFERENCES [Entities_Company]([ID]), [ActualHierarchyID] INTEGER  NOT NULL REFERENCES [Entities]([ID]), [NewHierarchyID] INTEGER  NOT NULL REFERENCES [Entities]([ID]), [ChangeDone] DATETIME  NULL, [ChangeAbandoned] DATETIME  NULL, [Deleted] DATETIME  NULL);");
			// Two pairs of these index names differ only by a trailing 1. Index names must be
			// unique in the database, so any new index needs a name of its own.
			script7_35.Add("CREATE INDEX [UserCompanyChanges_IX_FK_CompanyUserCompanyChanges] ON [UserCompanyChanges] ([ActualCompanyID]);");
			script7_35.Add("CREATE INDEX [UserCompanyChanges_IX_FK_EntitiesUserCompanyChanges] ON [UserCompanyChanges] ([ActualHierarchyID]);");
			script7_35.Add("CREATE INDEX [UserCompanyChanges_IX_FK_CompanyUserCompanyChanges1] ON [UserCompanyChanges] ([NewCompanyID]);");
			script7_35.Add("CREATE INDEX [UserCompanyChanges_IX_FK_EntitiesUserCompanyChanges1] ON [UserCompanyChanges] ([NewHierarchyID]);");
			script7_35.Add("CREATE INDEX [UserCompanyChanges_IX_FK_UserUserCompanyChanges] ON [UserCompanyChanges] ([RequestedByUserID]);");
			script7_35.Add("CREATE INDEX [UserCompanyChanges_IX_FK_UserUserCompanyChanges1] ON [UserCompanyChanges] ([UserID]);");
			// UserProfileChanges follows the same pattern as UserCompanyChanges but for profiles.
			// Its four indexes cover its four foreign key columns.
			script7_35.Add("CREATE TABLE [UserProfileChanges] ([ID] INTEGER PRIMARY KEY AUTOINCREMENT NOT NULL, [UniqueID] NVARCHAR(255) NOT NULL, [UserID] INTEGER NOT NULL REFERENCES [Entities_User]([ID]), [RequestDate] DATETIME  NOT NULL, [RequestedByUserID] INTEGER NOT NULL REFERENCES [Entities_User]([ID]), [PlannedDate] DATETIME  NOT NULL, [NewReportBlockingDate] DATETIME  NOT NULL, [ActualUserProfileID] INTEGER NOT NULL REFERENCES [UserProfiles]([ID]), [NewUserProfileID] INTEGER NOT NULL REFERENCES [UserProfiles]([ID]), [ChangeDone] DATETIME  NULL, [ChangeAbandoned] DATETIME  NULL, [Deleted] DATETIME  NULL);");
			script7_35.Add("CREATE INDEX [UserProfileChanges_IX_FK_UserProfilesUserProfileChanges] ON [UserProfileChanges] ([ActualUserProfileID]);");
			script7_35.Add("CREATE INDEX [UserProfileChanges_IX_FK_UserProfilesUserProfileChanges1] ON [UserProfileChanges] ([NewUserProfileID]);");
			script7_35.Add("CREATE INDEX [UserProfileChanges_IX_FK_UserUserProfileChanges] ON [UserProfileChanges] ([RequestedByUserID]);");
			script7_35.Add("CREATE INDEX [UserProfileChanges_IX_FK_UserUserProfileChanges1] ON [UserProfileChanges] ([UserID]);");
			// Two tables and ten indexes make up the script, plus two columns at the start.
			_scripts.Add(script7_35);

			// ----------------------------------

			List<string> script7_42 = new List<string>();
			// The double spaces around ADD are ignored. CanSubmitReportMaxLimit is smallint, and
			// its period is text.
			script7_42.Add("ALTER TABLE [ExpenseReportTypes]  ADD  [CanSubmitReportMaxLimit] smallint  NULL;");
			script7_42.Add("ALTER TABLE [ExpenseReportTypes]  ADD  [CanSubmitReportMaxLimitPeriod] nvarchar(50)  NULL;");
			_scripts.Add(script7_42);

			// ----------------------------------

			List<string> script7_44 = new List<string>();
			// This statement uses no brackets and no COLUMN keyword; SQLite accepts both
			// omissions.
			script7_44.Add("ALTER TABLE Accounts ADD AutoResourceImportsEnable bit  NULL;");
			_scripts.Add(script7_44);

			// ----------------------------------

			List<string> script7_47 = new List<string>();
			// OcrExpenseTime is datetime, so a time written as text stays text under NUMERIC
			// affinity unless it looks like a number.
			script7_47.Add("ALTER TABLE [Expenses] ADD [OcrExpenseTime] datetime  NULL;");
			script7_47.Add("ALTER TABLE [Expenses] ADD [OcrFuelType] nvarchar(100)  NULL;");
			_scripts.Add(script7_47);

			// ----------------------------------

			List<string> script7_48 = new List<string>();
			// CopyAxeValuesFromMissionOrder is nvarchar(50), so it holds a text setting rather
			// than a bit.
			script7_48.Add("ALTER TABLE ExpenseCategories ADD CopyAxeValuesFromMissionOrder nvarchar(50)  NULL;");
			_scripts.Add(script7_48);

			// ----------------------------------

			List<string> script7_49 = new List<string>();
			script7_49.Add("ALTER TABLE [Accounts] ADD [AutoCreateAxisValueFromUserImport] bit  NULL;");
			_scripts.Add(script7_49);

			// ----------------------------------

			List<string> script7_50 = new List<string>();
			// KeepTaxeEvenIfDifferentCurrency goes to Entities_Company and VolumeMeasureUnit to
			// Entities_User, so the script touches two tables.
			script7_50.Add("ALTER TABLE Entities_Company ADD [KeepTaxeEvenIfDifferentCurrency] bit  NULL;");
			script7_50.Add("ALTER TABLE [Entities_User] ADD [VolumeMeasureUnit] nvarchar(30) NULL;");
			_scripts.Add(script7_50);

			// ----------------------------------

			List<string> script7_51 = new List<string>();
			// UserCompanyChanges was created by an earlier script. These two text columns declare
			// no size.
			script7_51.Add("ALTER TABLE [UserCompanyChanges] ADD [UserData] nvarchar  NULL;");
			script7_51.Add("ALTER TABLE [UserCompanyChanges] ADD [UsersToNotify] nvarchar  NULL;");
			// Wingmen, created earlier without a primary key, gains ForwardMailNotifications as a
			// nullable bit.
			script7_51.Add("ALTER TABLE Wingmen ADD ForwardMailNotifications bit NULL;");
			_scripts.Add(script7_51);

			// ----------------------------------

			List<string> script71_0 = new List<string>();
			script71_0.Add("ALTER TABLE [ExpenseCategories] ADD [PerDiemFillAnalyticsInCreation] bit  NULL;");
			_scripts.Add(script71_0);

			
			// ----------------------------------

			List<string> script71_1 = new List<string>();
			// ApiThrottleProfileName is NVARCHAR(50). Upper-case type names behave the same as
			// lower-case ones.
			script71_1.Add("ALTER TABLE [Accounts] ADD [ApiThrottleProfileName] NVARCHAR(50) NULL;");
			_scripts.Add(script71_1);

			// ----------------------------------

			List<string> script71_5 = new List<string>();
			// The three AllowExpenseDeletion columns are nvarchar(30), so they hold text settings,
			// not 0 or 1.
			script71_5.Add("ALTER TABLE [ExpenseReportTypes] ADD [AllowExpenseDeletionInApproval] nvarchar(30)  NULL;");
			script71_5.Add("ALTER TABLE [ExpenseReportTypes] ADD [AllowExpenseDeletionInChecking] nvarchar(30)  NULL;");
			script71_5.Add("ALTER TABLE [ExpenseReportTypes] ADD [AllowExpenseDeletionInAccounting] nvarchar(30)  NULL;");
			script71_5.Add("ALTER TABLE [ExpenseReportTypes] ADD ConditionalNameFormatOperation nvarchar(10) null;");
			// ConditionalNameFormatDayDate is tinyint. INTEGER affinity stores a day number like
			// 15 as an integer, with no range check.
			script71_5.Add("ALTER TABLE [ExpenseReportTypes] ADD ConditionalNameFormatDayDate tinyint null;");
			// ConditionalNameFormat is nvarchar(500); a longer format is still stored whole.
			script71_5.Add("ALTER TABLE [ExpenseReportTypes] ADD ConditionalNameFormat nvarchar(500) null;");
			_scripts.Add(script71_5);

			// ----------------------------------

			List<string> script72_0 = new List<string>();
			// The composite key means one value per (AccountID, Key). A second insert of the same
			// pair violates the primary key.
			script72_0.Add("CREATE TABLE [AccountParams](  [AccountID] int NOT NULL REFERENCES [Accounts]([ID]),   [Key] nvarchar(256) NOT NULL,   [Value] nvarchar(256) NOT NULL,   PRIMARY KEY([AccountID], [Key]));");
			_scripts.Add(script72_0);

			// ----------------------------------

			List<string> script72_5 = new List<string>();
			// AmountOld is decimal(20,3) with NUMERIC affinity: 1.2345 is kept as 1.2345, not cut
			// to three places.
			script72_5.Add("ALTER TABLE [VehiculeBaremKmValues] ADD [AmountOld] decimal(20,3) NULL;");
			_scripts.Add(script72_5);

			// ----------------------------------

			List<string> script72_6 = new List<string>();
			// Documents gains a nullable Deleted datetime, like the Deleted columns of the tables
			// created in this list.
			script72_6.Add("ALTER TABLE [Documents] ADD [Deleted] datetime  NULL;");
			_scripts.Add(script72_6);

			// ----------------------------------

			List<string> script72_7 = new List<string>();
			script72_7.Add("ALTER TABLE [ExpenseReportTypes] ADD [SubmissionDisallowCondition] nvarchar(80) NULL;");
			_scripts.Add(script72_7);

			// ----------------------------------

			List<string> script72_8 = new List<string>();
			// IsAbroadExpense on ReportingFiles is NVARCHAR(50). The statement has no trailing
			// semicolon.
			script72_8.Add("ALTER TABLE [ReportingFiles] ADD [IsAbroadExpense] NVARCHAR(50)  NULL");
			_scripts.Add(script72_8);

			// ----------------------------------

			List<string> script72_12 = new List<string>();
			// CanBeSplitted is a nullable bit on ExpenseCategories.
			script72_12.Add("ALTER TABLE [ExpenseCategories] ADD [CanBeSplitted] bit  NULL;");
			// CreatedFromExpenseID refers back to Expenses itself. SQLite accepts the REFERENCES
			// clause in ADD COLUMN because the default is NULL.
			script72_12.Add("ALTER TABLE [Expenses] ADD  [CreatedFromExpenseID] bigint  NULL REFERENCES [Expenses]([ID]);");
			// Both split columns hold expense category IDs and reference ExpenseCategories.
			script72_12.Add("CREATE TABLE [ExpenseCategorieDefaultSplits]([ID] INTEGER PRIMARY KEY AUTOINCREMENT NOT NULL, [ExpenseCategoryParentID] INTEGER NOT NULL REFERENCES [ExpenseCategories]([ID]), [ExpenseCategoryIDToSplit] INTEGER NOT NULL REFERENCES [ExpenseCategories]([ID]), [Order] SMALLINT NOT NULL);");
			// [Order] must stay bracketed in queries, because ORDER is an SQL keyword.
			_scripts.Add(script72_12);

			// ----------------------------------

			List<string> script72_15 = new List<string>();
			// IsCommission on BankTransactions is a nullable bit; existing transactions read NULL.
			script72_15.Add("ALTER TABLE [BankTransactions] ADD [IsCommission] bit  NULL;");
			_scripts.Add(script72_15);

			// ----------------------------------
			List<string> script72_21 = new List<string>();
			// ChargeAccount on PerDiemVariables is nvarchar(256) and nullable, so existing rows
			// need no default.
			script72_21.Add("alter table PerDiemVariables add ChargeAccount nvarchar(256) NULL;");
			// SQLite needs a non-null default when adding a NOT NULL column. Existing rows get 0,
			// and without the DEFAULT the statement fails.
			script72_21.Add("alter table ExportAccFiles add IsPerDiemSplited bit NOT NULL DEFAULT 0;");
			_scripts.Add(script72_21);
			
			// ----------------------------------
			List<string> script72_23 = new List<string>();
			// InternalMailConversationStatus on Expenses and Status on InternalMailConversations
			// are separate text columns; nothing here keeps them in step.
			script72_23.Add("ALTER TABLE [Expenses] ADD [InternalMailConversationStatus] nvarchar(50)  NULL;");
			script72_23.Add("ALTER TABLE [InternalMailConversations] ADD [Status] nvarchar(50)  NULL;");
			_scripts.Add(script72_23);
			
			// ----------------------------------
			List<string> script72_25 = new List<string>();
			// LanguagesUseds must exist for this ALTER to succeed. ActivationDate is nullable.
			script72_25.Add("ALTER TABLE [LanguagesUseds] ADD [ActivationDate] datetime  NULL;");
			_scripts.Add(script72_25);
			
			// ----------------------------------
			List<string> script72_27 = new List<string>();
			// PreventExpenseLinkingToOutOfRangeMissionOrder is a nullable bit on
			// ExpenseCategories.
			script72_27.Add("ALTER TABLE [ExpenseCategories] ADD [PreventExpenseLinkingToOutOfRangeMissionOrder] bit NULL;");
			_scripts.Add(script72_27);

			// ----------------------------------
			List<string> scriptMaster730 = new List<string>();
			// The inline FOREIGN KEY clause binds RoleID to Roles(ID). ID must be supplied on
			// insert, because this "int" key is not auto-assigned.
			scriptMaster730.Add("CREATE TABLE [RolePermissions] ([ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY, [RoleID] int  NOT NULL, [Permission] nvarchar(50)  NOT NULL, FOREIGN KEY (RoleID) REFERENCES Roles(ID));");
			// SQLite does not index a foreign-key column by itself. Without this index on RoleID,
			// looking up a role's permissions would scan the table.
			scriptMaster730.Add("CREATE INDEX [IX_FK_RolePermissionRole] ON [RolePermissions] ([RoleID]);");
			_scripts.Add(scriptMaster730);

			// ----------------------------------
			List<string> script72_30 = new List<string>();
			// ShortName on PerDiemPlaces is nvarchar(100). The lower-case 'alter table' and 'add'
			// work like the upper-case forms.
			script72_30.Add("alter table PerDiemPlaces add [ShortName] nvarchar(100)  NULL;");
			_scripts.Add(script72_30);
			
			// ----------------------------------
			List<string> script72_31 = new List<string>();
			// ExternalArchivingEnabled goes to Accounts; the four Documents columns and the
			// company column follow.
			script72_31.Add("ALTER TABLE Accounts ADD COLUMN [ExternalArchivingEnabled] bit  NULL;");
			script72_31.Add("ALTER TABLE [Documents] ADD COLUMN [ExternalArchivingModule] nvarchar(50) NULL;");
			script72_31.Add("ALTER TABLE [Documents] ADD COLUMN [ExternalArchivingRequestDate] datetime  NULL;");
			script72_31.Add("ALTER TABLE [Documents] ADD COLUMN [ExternalArchivingProcessDate] datetime  NULL; ");
			// ExternalArchivingResultData is text, the plainest TEXT affinity type, with no size.
			script72_31.Add("ALTER TABLE [Documents] ADD COLUMN [ExternalArchivingResultData] text NULL;");
			script72_31.Add("ALTER TABLE [Entities_Company] ADD COLUMN [ExternalArchivingModuleData] nvarchar NULL;");
			_scripts.Add(script72_31);
					
			// ----------------------------------
			List<string> script72_34 = new List<string>();
			// FixIKAmount is decimal(18,4), but NUMERIC affinity keeps more than four decimals if
			// they are written: 0.12345 stays 0.12345.
			script72_34.Add("alter table ExpenseCategories add [FixIKAmount] decimal(18,4)  NULL;");
			_scripts.Add(script72_34);	
			
			// ----------------------------------
			List<string> script72_35 = new List<string>();
			script72_35.Add("alter table Entities_Company add [AccountingNotificationDisabled] bit null;");
			_scripts.Add(script72_35);
			
			// ----------------------------------
			List<string> script72_38 = new List<string>();
			// VisibleWithRights is nvarchar(250) text. No semicolon ends the statement.
			script72_38.Add("alter table AxeStatusInCategs add [VisibleWithRights] nvarchar(250) NULL");
			_scripts.Add(script72_38);		
			
			// ------------------------------
			List<string> script72_40 = new List<string>();
			// CompanyVehicleParameters has no PRIMARY KEY, so duplicate IDs are accepted and
			// SQLite keeps its own hidden rowid for each row. The three CanUpdate bits are NOT
			// NULL with no default, so every insert must give them.
			script72_40.Add("CREATE TABLE [CompanyVehicleParameters] ([ID] int NOT NULL, [CompanyID] int  NOT NULL,[VehicleOwnership] nvarchar(20)  NOT NULL,[VehiculeFuelID] int  NULL,[TypeRemboursement] nvarchar(20)  NULL,[IndemniteKm] decimal(11,4)  NULL,[VehiculeBaremKmID] int  NULL,[CanUpdateVehicleFuel] bit  NOT NULL,[CanUpdateTypeRemboursement] bit  NOT NULL,[CanUpdateNbKmInit] bit  NOT NULL);");
			_scripts.Add(script72_40);		
			
			// ------------------------------
			List<string> script72_41 = new List<string>();
			// RolePermissions was created by an earlier script. PermissionGroup is added as a
			// nullable nvarchar(50).
			script72_41.Add("ALTER TABLE RolePermissions ADD PermissionGroup nvarchar(50) NULL;");
			_scripts.Add(script72_41);
			
			// ------------------------------
			List<string> script72_42 = new List<string>();
			// TransferUserID is INT NULL with no REFERENCES clause on
			// ExpenseReportValidationSteps.
			script72_42.Add("ALTER TABLE ExpenseReportValidationSteps ADD TransferUserID INT NULL");
			_scripts.Add(script72_42);
			
			// ------------------------------
			List<string> script72_43 = new List<string>();
			// SQLite cannot change a column's type, so AccountParams is rebuilt to widen Value
			// from 256 to 1024: create a copy, copy the rows, drop the old table, rename the copy.
			script72_43.Add("CREATE TABLE [AccountParamsTemp](  [AccountID] int NOT NULL REFERENCES [Accounts]([ID]),   [Key] nvarchar(256) NOT NULL,   [Value] nvarchar(1024) NOT NULL,   PRIMARY KEY([AccountID], [Key]));");
			// SELECT * maps columns by position, so AccountParamsTemp must declare its columns in
			// the same order as AccountParams (AccountID, Key, Value).
			script72_43.Add("INSERT INTO AccountParamsTemp SELECT * FROM AccountParams;");
			// The drop must come after the copy and before the rename. Renaming first would clash
			// with the existing name.
			script72_43.Add("DROP TABLE [AccountParams];");
			// After the rename, the table keeps the name AccountParams with the same key. The
			// indexes and triggers of the dropped table are not carried over.
			script72_43.Add("ALTER TABLE [AccountParamsTemp] RENAME TO [AccountParams];");
			// AccountParams was created in this list with only its primary key, and the new table
			// declares the same key, so after the rebuild the table has the same key as before.
			_scripts.Add(script72_43);		
			
			// ------------------------------
			List<string> script72_44 = new List<string>();
			// RequestedExecutionDate is a nullable datetime on ExpenseReportAccountings.
			script72_44.Add("ALTER TABLE [ExpenseReportAccountings] ADD [RequestedExecutionDate] datetime  NULL;");
			_scripts.Add(script72_44);		
			
			// ------------------------------
			List<string> script72_47 = new List<string>();
			// IntracommunityVAT is NVARCHAR(30) text, so a number with leading letters or zeros is
			// stored exactly as written.
			script72_47.Add("ALTER TABLE [Entities_Company] ADD [IntracommunityVAT] NVARCHAR(30) NULL;");
			_scripts.Add(script72_47);		
			
			// ------------------------------
			List<string> script72_48 = new List<string>();
			script72_48.Add("ALTER TABLE [Entities_Company] ADD [TaxpayerIdentificationNumber] NVARCHAR(50) NULL;");
			_scripts.Add(script72_48);		
			
			// ------------------------------
			List<string> script72_49 = new List<string>();
			// These three statements end without semicolons. Documents gets two datetime columns
			// and Countries gets one module name.
			script72_49.Add("ALTER TABLE [Documents] ADD [ExternalArchivingLastAttemptDate] datetime  NULL");
			script72_49.Add("ALTER TABLE [Documents] ADD [ExternalArchivingCheckDate] datetime  NULL");
			script72_49.Add("ALTER TABLE [Countries] ADD [ExternalArchivingModule] nvarchar(50)  NULL");
			_scripts.Add(script72_49);
			
			// ------------------------------
			List<string> script72_52 = new List<string>();
			// AccountingDate on ExpenseReportAccountings is a nullable datetime, next to the
			// RequestedExecutionDate added by an earlier script.
			script72_52.Add("ALTER TABLE ExpenseReportAccountings ADD AccountingDate datetime NULL;");
			_scripts.Add(script72_52);
			
			// ------------------------------
			List<string> script72_54 = new List<string>();
			// The double space before add is ignored. AggregateFunction holds text with a
			// declared, unenforced size of 50.
			script72_54.Add("alter table ExportAccVariables  add AggregateFunction nvarchar(50)  NULL");
			_scripts.Add(script72_54);
			
			// ------------------------------
			List<string> script72_55 = new List<string>();
			script72_55.Add("ALTER TABLE [Entities_Company] ADD [AutoAccounting] bit NULL;");
			_scripts.Add(script72_55);		
			
			// ------------------------------
			List<string> script72_59 = new List<string>();
			// "uniqueidentifier" has NUMERIC affinity in SQLite. GUID strings that do not look
			// like numbers are kept as text.
			script72_59.Add("ALTER TABLE Accounts ADD [GalratixID] uniqueidentifier NULL");
			// Entities_User gets the same GalratixID column as Accounts above; each table keeps
			// its own value.
			script72_59.Add("ALTER TABLE Entities_User ADD [GalratixID] uniqueidentifier NULL");
			// PushDisabled on MobileDevices is a nullable BIT; existing devices read NULL.
			script72_59.Add("alter table MobileDevices add [PushDisabled] BIT NULL");
			_scripts.Add(script72_59);
			
			// ------------------------------
			List<string> script72_865 = new List<string>();
			// AdditionalMatchingInfo goes to AxeValeurs_PaymentMethod here and to BankTransactions
			// in the next script. The two columns share a name and size but are separate.
			script72_865.Add("alter table AxeValeurs_PaymentMethod  ADD AdditionalMatchingInfo nvarchar(100)  NULL;");
			_scripts.Add(script72_865);
			
			// ------------------------------
			List<string> script72_866 = new List<string>();
			script72_866.Add("alter table BankTransactions ADD AdditionalMatchingInfo nvarchar(100)  NULL;");
			_scripts.Add(script72_866);
			
			// ------------------------------
			List<string> script72_67 = new List<string>();
			// TaxpayerIdentificationNumber on Entities_User is nvarchar(255), while the
			// Entities_Company column of the same name, added earlier, is NVARCHAR(50).
			script72_67.Add("ALTER TABLE Entities_User ADD TaxpayerIdentificationNumber nvarchar(255) NULL;");
			script72_67.Add("ALTER TABLE Entities_Company ADD ExternalArchivingFirstName nvarchar(255) NULL;");
			script72_67.Add("ALTER TABLE Entities_Company ADD ExternalArchivingLastName nvarchar(255) NULL;");
			_scripts.Add(script72_67);
			
			// ------------------------------
			List<string> script72_70 = new List<string>();
			// HostPlaceID references PerDiemPlaces and has no NULL clause, so it is nullable and
			// ADD COLUMN accepts the REFERENCES clause.
			script72_70.Add("ALTER TABLE PerDiems ADD [HostPlaceID] INTEGER REFERENCES [PerDiemPlaces]([ID]);");
			script72_70.Add("ALTER TABLE PerDiems ADD [HostPlaceInputName] nvarchar(180)  NULL;");
			script72_70.Add("ALTER TABLE PerDiems ADD [Type] nvarchar(50)  NULL;");
			script72_70.Add("ALTER TABLE PerDiemVariables ADD [RatesApplyPlaceType] nvarchar(50)  NULL;");
			// BorderCrossingDate and PlaceTypes go to ExpensePerDiemSteps. PlaceTypes is
			// nvarchar(256) text.
			script72_70.Add("ALTER TABLE ExpensePerDiemSteps ADD [BorderCrossingDate] datetime  NULL;");
			script72_70.Add("ALTER TABLE ExpensePerDiemSteps ADD [PlaceTypes] nvarchar(256)  NULL;");
			script72_70.Add("ALTER TABLE PerDiemVariables ADD [SpecificType] nvarchar(50)  NULL;");
			script72_70.Add("ALTER TABLE ExpensePerDiems ADD [PerDiemType] nvarchar(50)  NULL;");
			// AmountCalculated is numeric on ExpensePerDiemVariableAmounts; existing rows read
			// NULL.
			script72_70.Add("ALTER TABLE ExpensePerDiemVariableAmounts ADD [AmountCalculated] numeric  NULL;");
			// ExpensePerDiems receives the same HostPlaceID link as PerDiems, also referencing
			// PerDiemPlaces.
			script72_70.Add("ALTER TABLE ExpensePerDiems ADD [HostPlaceID] INTEGER REFERENCES [PerDiemPlaces]([ID]);");
			script72_70.Add("ALTER TABLE ExpensePerDiems ADD [HostPlaceInputName] nvarchar(180)  NULL;");
			// Eleven columns across PerDiems, PerDiemVariables, ExpensePerDiemSteps,
			// ExpensePerDiems and ExpensePerDiemVariableAmounts form this script.
			_scripts.Add(script72_70);
			
			// ------------------------------
			List<string> script72_71 = new List<string>();
			// ExpenseReportID on ReportingFiles is an INT with no REFERENCES clause.
			script72_71.Add("ALTER TABLE ReportingFiles ADD ExpenseReportID INT NULL;");
			_scripts.Add(script72_71);
			
			// ------------------------------
			List<string> script72_72 = new List<string>();
			// This statement only reads ApplicationParameters and changes no schema. It still
			// needs that table to exist, because a SELECT on a missing table is an error.
			script72_72.Add("SELECT * FROM ApplicationParameters;");
			_scripts.Add(script72_72);
			
			// ------------------------------
			List<string> script72_73 = new List<string>();
			// Source is TINYINT with INTEGER affinity. DocumentID is NVARCHAR(80) with no
			// REFERENCES clause.
			script72_73.Add("ALTER TABLE [FavTrips] ADD [Source] TINYINT NULL;");
			script72_73.Add("ALTER TABLE [FavTrips] ADD [DocumentID] NVARCHAR(80) NULL;");
			_scripts.Add(script72_73);
			
			// ------------------------------
			List<string> script72_75 = new List<string>();
			// AutoSubmissionActivated on ExpenseReportTypes and IsAutomatic on
			// ExpenseReportValidationSteps are two separate nullable bits.
			script72_75.Add("ALTER TABLE ExpenseReportTypes ADD AutoSubmissionActivated BIT NULL;");
			script72_75.Add("ALTER TABLE ExpenseReportValidationSteps ADD IsAutomatic BIT NULL;");
			_scripts.Add(script72_75);
			
			// ------------------------------
			List<string> script72_76 = new List<string>();
			// SpecificAxeID is an int and SpecificValue is nvarchar(255); neither has a foreign
			// key.
			script72_76.Add("ALTER TABLE ExpenseCategoryLimits ADD SpecificAxeID int NULL;");
			script72_76.Add("ALTER TABLE ExpenseCategoryLimits ADD SpecificValue nvarchar(255)  NULL;");
			_scripts.Add(script72_76);
			
			// ------------------------------
			List<string> script72_77 = new List<string>();
			// ID is not auto-assigned (not "INTEGER PRIMARY KEY"). AccountID and CountryID are
			// bound to their parent tables by table-level foreign keys.
			script72_77.Add("CREATE TABLE [AccountCountryArchivingModules] ([ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY, [AccountID] int  NOT NULL, [CountryID] int  NOT NULL,[ArchivingModule] nvarchar(255)  NOT NULL,  FOREIGN KEY (AccountID) REFERENCES Accounts(ID),  FOREIGN KEY (CountryID) REFERENCES Countries(ID));");
			_scripts.Add(script72_77);
			
			// ------------------------------
			List<string> script72_81 = new List<string>();
			// OcrExpenseCategories is nvarchar(512), a single text value. Any structure inside it
			// is up to the writer.
			script72_81.Add("ALTER TABLE [Expenses] ADD [OcrExpenseCategories] nvarchar(512)  NULL;");
			_scripts.Add(script72_81);
			
			// ------------------------------
			List<string> script72_82 = new List<string>();
			// CalculationMode is nvarchar(50) text on ExpenseCategoryLimits.
			script72_82.Add("ALTER TABLE ExpenseCategoryLimits ADD CalculationMode nvarchar(50) null;");
			_scripts.Add(script72_82);
			
			// ------------------------------
			List<string> script72_88 = new List<string>();
			// The four header columns are added to ExpenseReportTypes one by one; the three
			// TradCode columns are nvarchar(100).
			script72_88.Add("ALTER TABLE [ExpenseReportTypes] ADD [DisplayHeaderInformations] bit  NULL;");
			script72_88.Add("ALTER TABLE [ExpenseReportTypes] ADD [HeaderInfoTitleTradCode] nvarchar(100)  NULL;");
			script72_88.Add("ALTER TABLE [ExpenseReportTypes] ADD [HeaderInfoTradCode] nvarchar(100)  NULL;");
			script72_88.Add("ALTER TABLE [ExpenseReportTypes] ADD [HeaderInfoDocTradCode] nvarchar(100)  NULL;");
			_scripts.Add(script72_88);
			
			// ------------------------------
			List<string> script72_92 = new List<string>();
			script72_92.Add("ALTER TABLE [Roles] ADD [CanDefineSupplierInvoiceSettings] bit  NULL;");
			_scripts.Add(script72_92);
			
			// ------------------------------
			List<string> script72_94 = new List<string>();
			// A named table constraint makes (CompanyID, Key) the primary key, so each company has
			// at most one value per key. Value may be NULL.
			script72_94.Add("CREATE TABLE [CompanyParameters] ([Key] nvarchar(255) NOT NULL, [CompanyID] int NOT NULL REFERENCES [Entities_Company]([ID]), [Value] nvarchar(1024) NULL, CONSTRAINT PK_CompanyParameters PRIMARY KEY ([CompanyID], [Key]));");
			// Lookups by CompanyID can use either this index or the primary key, whose first
			// column is CompanyID.
			script72_94.Add("CREATE INDEX [IX_FK_CompanyCompanyParameter] ON [CompanyParameters] ([CompanyID]);");
			// CompanyInvoiceParameters uses AUTOINCREMENT, so IDs are assigned by SQLite and never
			// reused.
			script72_94.Add("CREATE TABLE [CompanyInvoiceParameters]([ID] INTEGER PRIMARY KEY AUTOINCREMENT NOT NULL, [CompanyID] int NOT NULL REFERENCES [Entities_Company]([ID]), [ToleranceBeforeExpiryDate] int NULL, [AlertBeforeExpiryDate] bit null, [DateTypeBeforeExpiryDate] nvarchar2(50) null, [DelayBeforeExpiryDate] int null, [AlertAfterExpiryDate] bit null, [DateTypeAfterExpiryDate] nvarchar2(50) null, [DelayAfterExpiryDate] int null);");
			// The index on CompanyID follows the table it needs. This statement and the next both
			// index the same column.
			script72_94.Add("CREATE INDEX [IX_FK_CompanyCompanyInvoiceParameter] ON [CompanyInvoiceParameters] ([CompanyID]);");
			// Despite its UNQ prefix, this is a plain CREATE INDEX, so two
			// CompanyInvoiceParameters rows with the same CompanyID are both accepted.
			script72_94.Add("CREATE INDEX [UNQ_CompanyInvoiceParameters] ON [CompanyInvoiceParameters] ([CompanyID]);");
			_scripts.Add(script72_94);
			
			// ------------------------------
			List<string> script72_98 = new List<string>();
			// AxeValeurID on Workflows is a plain int; no REFERENCES clause links it to
			// AxeValeurs.
			script72_98.Add("ALTER TABLE Workflows ADD [AxeValeurID] int null");
			script72_98.Add("ALTER TABLE Workflows ADD [ApproveBeforeAccounting] BIT null");
			_scripts.Add(script72_98);
			
			
			// ------------------------------
			List<string> script72_100 = new List<string>();
			// DeductionCount is an int; existing rows read NULL rather than 0.
			script72_100.Add("ALTER TABLE ExpensePerDiemVariableAmounts ADD [DeductionCount] int NULL;");
			// DeviseID on PerDiemAmounts is bigint with a REFERENCES clause to Devises. Because
			// the column is nullable, the ADD is accepted.
			script72_100.Add("ALTER TABLE PerDiemAmounts ADD [DeviseID] bigint NULL REFERENCES [Devises]([ID]);");
			_scripts.Add(script72_100);
			
			
			// ------------------------------
			List<string> script72_101 = new List<string>();
			script72_101.Add("ALTER TABLE [Roles] ADD [CanDeleteSupplierInvoice] bit  NULL;");
			_scripts.Add(script72_101);
			
			// ------------------------------
			List<string> script72_107 = new List<string>();
			// RatesSingleTripMinimumLast is bigint, like RatesGlobalTripMinimumLast and
			// RatesDailyMinimumLast, which were declared when PerDiemVariables was created.
			script72_107.Add("ALTER TABLE [PerDiemVariables] ADD [RatesSingleTripMinimumLast] bigint NULL;");
			_scripts.Add(script72_107);
			
			// ------------------------------
			List<string> script72_108 = new List<string>();
			// ExternalArchivingProbatingHash is nvarchar(150), the same size as the other hash
			// columns on Documents.
			script72_108.Add("ALTER TABLE [Documents] ADD [ExternalArchivingProbatingHash] nvarchar(150) NULL;");
			_scripts.Add(script72_108);
			
			// ------------------------------
			List<string> script72_111 = new List<string>();
			// AccountCountryArchivingModules comes from an earlier script. CreationDate is added
			// as nullable because the table may already hold rows.
			script72_111.Add("ALTER TABLE AccountCountryArchivingModules ADD CreationDate DATETIME NULL");
			_scripts.Add(script72_111);
			
			// ------------------------------
			List<string> script72_112 = new List<string>();
			// CanManageDisputeSupplierInvoice is a nullable BIT on Roles; existing roles read
			// NULL.
			script72_112.Add("ALTER TABLE Roles ADD CanManageDisputeSupplierInvoice BIT null");
			_scripts.Add(script72_112);
			
			// ------------------------------
			List<string> script72_113 = new List<string>();
			// The TradCode column is nvarchar(100) text and the detection flag is a nullable bit,
			// both on Accounts.
			script72_113.Add("ALTER TABLE [Accounts] ADD [SupplierInvoiceFraudSecurityPolicyTradCode] nvarchar(100) NULL;");
			script72_113.Add("ALTER TABLE [Accounts] ADD [SupplierInvoiceFraudDetectionEnabled] bit NULL;");
			_scripts.Add(script72_113);
			
			// ------------------------------
			List<string> script72_115 = new List<string>();
			// IsTemplateValue on PerDiemAmounts is a nullable bit. The statement has no trailing
			// semicolon.
			script72_115.Add("ALTER TABLE [PerDiemAmounts] ADD [IsTemplateValue] bit  NULL");
			_scripts.Add(script72_115);
			
			// ------------------------------
			List<string> script72_117 = new List<string>();
			// OcrDueDate is datetime and the other five columns are nvarchar(64) text; all six go
			// to Expenses.
			script72_117.Add("ALTER TABLE [Expenses] ADD [OcrDueDate] datetime  NULL;");
			// OcrIban is text, so any spaces or letters in an IBAN are kept as written.
			script72_117.Add("ALTER TABLE [Expenses] ADD [OcrIban] nvarchar(64)  NULL;");
			script72_117.Add("ALTER TABLE [Expenses] ADD [OcrInvoiceNumber] nvarchar(64)  NULL;");
			script72_117.Add("ALTER TABLE [Expenses] ADD [OcrPaymentMethodType] nvarchar(64)  NULL;");
			script72_117.Add("ALTER TABLE [Expenses] ADD [OcrOrderNumber] nvarchar(64)  NULL;");
			script72_117.Add("ALTER TABLE [Expenses] ADD [OcrQuotationNumber] nvarchar(64)  NULL;");
			_scripts.Add(script72_117);
			
			// ------------------------------
			List<string> script72_118 = new List<string>();
			// The budget aggregates (allocated and available) are NOT NULL with no default. Every
			// insert must provide both.
			script72_118.Add("CREATE TABLE [Budgets] ([ID] INTEGER PRIMARY KEY AUTOINCREMENT NOT NULL,[UniqueID] NVARCHAR(255) NOT NULL,[AffectedUserID] INTEGER NOT NULL REFERENCES [Entities_User]([ID]),[Name] NVARCHAR NOT NULL,[AmountAllocatedAggreg] DECIMAL NOT NULL,[AmountAvailableAggreg] DECIMAL NOT NULL,[DeviseID] BIGINT NOT NULL REFERENCES [Devises]([ID]),[DateStart] DATETIME  NOT NULL,[DateEnd] DATETIME  NOT NULL,[Deleted] DATETIME NULL,[CreationUserID] INTEGER NOT NULL REFERENCES [Entities_User]([ID]),[CreationDate] DATETIME NOT NULL,[CompanyID] INTEGER NOT NULL REFERENCES [Entities_Company]([ID]));");
			// Each of the four foreign-key columns of Budgets gets its own index, created after
			// the table.
			script72_118.Add("CREATE INDEX [Budgets_IX_FK_BudgetUser] ON [Budgets] ([AffectedUserID]);");
			script72_118.Add("CREATE INDEX [Budgets_IX_FK_DeviseBudget] ON [Budgets] ([DeviseID]);");
			script72_118.Add("CREATE INDEX [Budgets_IX_FK_BudgetCreated] ON [Budgets] ([CreationUserID]);");
			script72_118.Add("CREATE INDEX [Budgets_IX_FK_BudgetCompany] ON [Budgets] ([CompanyID]);");
			// BudgetID is nullable, so a transaction can exist without a budget. ExpenseID carries
			// no foreign key.
			script72_118.Add("CREATE TABLE [BudgetTransactions] ([ID] INTEGER PRIMARY KEY AUTOINCREMENT NOT NULL,[BudgetID] INTEGER NULL REFERENCES [Budgets]([ID]),[Amount] DECIMAL NOT NULL,[CreationDate] DATETIME NOT NULL,[Deleted] DATETIME NULL,[ReimbursableBeforeBudget] DECIMAL NOT NULL,[UniqueID] NVARCHAR(255) NOT NULL,[ExpenseID] BIGINT NULL);");
			// BudgetTransactions has one index, on BudgetID. ExpenseID is not indexed.
			script72_118.Add("CREATE INDEX [BudgetTransactions_IX_FK_BudgetTransactionBudget] ON [BudgetTransactions] ([BudgetID]);");
			// Two tables and five indexes form this script.
			_scripts.Add(script72_118);
			
			// ------------------------------
			List<string> script72_120 = new List<string>();
			// NegativeAmountIsSigned is a bit; the two substitution texts that follow are
			// nvarchar(50).
			script72_120.Add("ALTER TABLE [ExportAccRowItems] ADD [NegativeAmountIsSigned] bit  NULL;");
			script72_120.Add("ALTER TABLE [ExportAccRowItems] ADD [PositiveAmountSubstitutionText] nvarchar(50)  NULL;");
			script72_120.Add("ALTER TABLE [ExportAccRowItems] ADD [NegativeAmountSubstitutionText] nvarchar(50)  NULL;");
			_scripts.Add(script72_120);
			
			// ------------------------------
			List<string> script72_128 = new List<string>();
			// DeductionRatioLimit is added as decimal to both PerDiems and ExpensePerDiemExpenses;
			// the two columns are separate.
			script72_128.Add("ALTER TABLE [PerDiems] ADD [DeductionRatioLimit] decimal  NULL;");
			script72_128.Add("ALTER TABLE [ExpensePerDiemExpenses] ADD [DeductionRatioLimit] decimal  NULL;");
			_scripts.Add(script72_128);
			
			// ------------------------------
			List<string> script72_129 = new List<string>();
			script72_129.Add("ALTER TABLE [PerDiemVariables] ADD [DeductionIsRatioLimited] bit  NULL;");
			_scripts.Add(script72_129);
			
			// ------------------------------
			List<string> script72_130 = new List<string>();
			// Byte is not a SQLite type name and matches none of the affinity keywords, so the
			// column gets NUMERIC affinity and stores a written 3 as the integer 3. 'Add' in mixed
			// case is accepted.
			script72_130.Add("ALTER TABLE Documents Add ReferenceType Byte NULL");
			// Source is varchar(15), which gives TEXT affinity. No semicolon ends the statement.
			script72_130.Add("ALTER TABLE Documents ADD [Source] varchar(15) NULL");
			_scripts.Add(script72_130);
			
			// ---------------- CS4 -------------------------
			List<string> script72_131 = new List<string>();
			// [Id] is the key name in these card tables, not [ID]. SQLite identifiers are
			// case-insensitive, so either spelling refers to the same column.
			script72_131.Add("CREATE TABLE [IssuedCardConfigurations] ( [Id] INTEGER PRIMARY KEY AUTOINCREMENT NOT NULL, [UniqueID] NVARCHAR (255) NOT NULL, [MonthlyLimit] DECIMAL (18) NOT NULL, [WeeklyLimit] DECIMAL (18) NULL, [DailyLimit] DECIMAL (18) NULL, [PerTransactionLimit] DECIMAL (18) NULL, [Monday] BIT NOT NULL, [Tuesday] BIT NOT NULL, [Wednesday] BIT NOT NULL, [Thursday] BIT NOT NULL, [Friday] BIT NOT NULL, [Saturday] BIT NOT NULL, [Sunday] BIT NOT NULL, [IsOnTimePeriodLimited] BIT NOT NULL, [TimeZone] NVARCHAR (255) NULL, [StartTime] DATETIME NULL, [EndTime] DATETIME NULL, [AllowWithdrawal] BIT NOT NULL, [AllowContactLess] BIT NOT NULL, [AllowInternet] BIT NOT NULL, [AllowForeignCurrency] BIT NOT NULL, [PeriodOfDayStartTime] NVARCHAR (5) NULL, [PeriodOfDayEndTime] NVARCHAR (5) NULL );");

			// IsLocked defaults to 0 and is NOT NULL, so inserts that omit it store 0.
			// IssuedCardConfiguration_Id is optional.
			script72_131.Add("CREATE TABLE [IssuedCards] ( [Id] INTEGER PRIMARY KEY AUTOINCREMENT NOT NULL, [UniqueID] NVARCHAR (255) NOT NULL, [CardHolderName] NVARCHAR (255) NOT NULL, [CardType] NVARCHAR (255) NOT NULL, [CardExternalId] NVARCHAR (255) NULL, [Status] NVARCHAR (255) NOT NULL, [ExpirationDate] DATETIME NULL, [LastFourNumber] INT NULL, [CardHolderId] INT NOT NULL REFERENCES [Entities_User]([ID]), [CardHolderExternalId] NVARCHAR (255) NULL, [BalanceAccountId] INT NOT NULL, [CreatedOn] DATETIME NOT NULL, [LastFour] NVARCHAR (4) NULL, [IssuedCardConfiguration_Id] INT NULL REFERENCES [IssuedCardConfigurations]([Id]), [PaymentMethodId] INT NULL, [CardCreatorId] INT NULL, [AuthenticationMethod] NVARCHAR (255) NULL, [AuthenticationConfigured] BIT NULL, [StatusModifiedById] INT NULL, [IsLocked] BIT DEFAULT ((0)) NOT NULL, [LastTransaction] DATETIME NULL );");

			// ReservedAmount defaults to 0. SequenceNumber and JustificationStatus are NOT NULL
			// with no default and must be supplied.
			script72_131.Add("CREATE TABLE [CardTransactions] ( [Id] INTEGER PRIMARY KEY AUTOINCREMENT NOT NULL, [UniqueID] NVARCHAR (255) NOT NULL, [Reference] NVARCHAR (255) NOT NULL, [ExternalID] NVARCHAR (255) NOT NULL, [CreationDate] DATETIME NOT NULL, [Source] NVARCHAR (255) NOT NULL, [Amount] DECIMAL (18, 2) NULL, [ReceivedDate] DATETIME NULL, [AuthorizationDate] DATETIME NULL, [ValueDate] DATETIME NULL, [Status] NVARCHAR (255) NOT NULL, [Description] NVARCHAR (255) NULL, [OriginalAmount] DECIMAL (18, 2) NULL, [OriginalDeviseID] BIGINT NULL REFERENCES [Devises]([ID]), [Category] NVARCHAR (255) NULL, [Direction] NVARCHAR (255) NULL, [Type] NVARCHAR (255) NULL, [MCC] NVARCHAR (255) NULL, [MerchantID] NVARCHAR (255) NULL, [MerchantName] NVARCHAR (255) NULL, [MerchantCity] NVARCHAR (255) NULL, [MerchantCountry] NVARCHAR (255) NULL, [MerchantPostalCode] NVARCHAR (255) NULL, [SequenceNumber] BIGINT NOT NULL, [ExpenseID] BIGINT NULL REFERENCES [Expenses]([ID]), [JustificationStatus] NVARCHAR (255) NOT NULL, [IssuedCardId] INT NOT NULL REFERENCES [IssuedCards]([Id]), [BalanceAccountId] INT NOT NULL, [DeviseID] BIGINT NOT NULL REFERENCES [Devises]([ID]), [ReservedAmount] DECIMAL (18, 2) DEFAULT ((0)) NOT NULL ); ");

			// The three card tables are created in dependency order: configurations, then cards
			// that reference them, then transactions that reference cards.
			_scripts.Add(script72_131);



			// ------------------------------
			List<string> script72_139 = new List<string>();
			// CompanyInvoiceParameters was created by an earlier script. AliasImportMailInvoice is
			// nvarchar(50).
			script72_139.Add("ALTER TABLE [CompanyInvoiceParameters] ADD [AliasImportMailInvoice] nvarchar(50) NULL;");
			// MailImportReportTypeID references ExpenseReportTypes. Its NULL default lets ADD
			// COLUMN carry the REFERENCES clause.
			script72_139.Add("ALTER TABLE [CompanyInvoiceParameters] ADD [MailImportReportTypeID] int NULL REFERENCES [ExpenseReportTypes]([ID]);");
			_scripts.Add(script72_139);
			
			// ------------------------------
			List<string> script72_140 = new List<string>();
			// AxeValuesConditionBehavior is smallint, which gives INTEGER affinity. No semicolon
			// ends the statement.
			script72_140.Add("ALTER TABLE [WorkflowSteps] ADD [AxeValuesConditionBehavior] smallint  NULL");
			_scripts.Add(script72_140);
			
			// ---------------- CS4 -------------------------
			List<string> script72_103 = new List<string>();
			// CardTransactions comes from the card script earlier in the list, and this ALTER
			// fails if that table is absent.
			script72_103.Add("ALTER TABLE [CardTransactions] ADD [RefusalReason] NVARCHAR (255) NULL");
			_scripts.Add(script72_103);
			
			// ------------------------------
			List<string> script72_157 = new List<string>();
			// StatusReason on IssuedCards is nvarchar(255) and nullable.
			script72_157.Add("ALTER TABLE [IssuedCards] ADD [StatusReason] nvarchar(255) NULL");
			_scripts.Add(script72_157);
			
			// ------------------------------
			List<string> script72_169 = new List<string>();
			// The two Enabled flags are bits. The mail body, excluded domains and internal
			// recipients are text with no size.
			script72_169.Add("ALTER TABLE [CompanyInvoiceParameters] ADD [ImportAknowledgementEnabled] bit  NULL;");
			script72_169.Add("ALTER TABLE [CompanyInvoiceParameters] ADD [ImportAknowledgementInternalEnabled] bit  NULL;");
			script72_169.Add("ALTER TABLE [CompanyInvoiceParameters] ADD [ImportAknowledgementMailBody] text  NULL;");
			script72_169.Add("ALTER TABLE [CompanyInvoiceParameters] ADD [ImportAknowledgementExcludedDomains] text  NULL;");
			script72_169.Add("ALTER TABLE [CompanyInvoiceParameters] ADD [ImportAknowledgementInternalRecipients] text  NULL;");
			_scripts.Add(script72_169);
			
			
			// ------------------------------
			List<string> script72_172 = new List<string>();
			// The ImportEmpty columns follow the same pattern as the ImportAknowledgement columns:
			// bits for the on/off settings, text for the body and the recipients.
			script72_172.Add("ALTER TABLE [CompanyInvoiceParameters] ADD [ImportEmptyAnswerEnabled] bit  NULL;");
			script72_172.Add("ALTER TABLE [CompanyInvoiceParameters] ADD [ImportEmptyAnswerMailBody] text  NULL;");
			script72_172.Add("ALTER TABLE [CompanyInvoiceParameters] ADD [ImportEmptyTransferEnabled] bit  NULL;");
			script72_172.Add("ALTER TABLE [CompanyInvoiceParameters] ADD [ImportEmptyTransferRecipients] text  NULL;");
			_scripts.Add(script72_172);
			
			
			// ------------------------------
			List<string> script72_178 = new List<string>();
			// ReverseChargeRate is decimal(10,5) with NUMERIC affinity: a rate of 0.2 is stored as
			// the real 0.2.
			script72_178.Add("ALTER TABLE [CompanyInvoiceParameters] ADD [ReverseChargeEnabled] bit  NULL;");
			script72_178.Add("ALTER TABLE [CompanyInvoiceParameters] ADD [ReverseChargeDebitAccount] nvarchar(50)  NULL;");
			script72_178.Add("ALTER TABLE [CompanyInvoiceParameters] ADD [ReverseChargeCreditAccount] nvarchar(50)  NULL;");
			script72_178.Add("ALTER TABLE [CompanyInvoiceParameters] ADD [ReverseChargeRate] decimal(10,5)  NULL;");
			// RefundType on Entities_User is varchar(20) text, and it is the only Entities_User
			// change in this script.
			script72_178.Add("ALTER TABLE [Entities_User] ADD [RefundType] varchar(20) NULL;");
			_scripts.Add(script72_178);
			
			
			// ------------------------------
			List<string> script72_182 = new List<string>();
			// IsAssetAccount is a bit on ExpenseCategories, and AuthorisationType is text on
			// CardTransactions.
			script72_182.Add("ALTER TABLE [ExpenseCategories] ADD [IsAssetAccount] bit  NULL;");
			script72_182.Add("ALTER TABLE [CardTransactions] ADD [AuthorisationType] nvarchar(50) NULL;");
			_scripts.Add(script72_182);


			// -------------------------------
			List<string> script7_202242 = new List<string>();
			// IsSyncError on ExpenseReports is a nullable bit. The statement has no trailing
			// semicolon.
			script7_202242.Add("ALTER TABLE [ExpenseReports] ADD [IsSyncError] bit NULL");
			script7_202242.Add("ALTER TABLE [IssuedCardConfigurations] ADD [AllowChangeLimit] BIT NULL;");
			script7_202242.Add("ALTER TABLE [Entities_User] ADD [CanRaiseLimitAmountCards] BIT NULL;");
			// MaxLimitAmountCards is decimal(18,2). Under NUMERIC affinity, text '1000.50' is
			// stored as the real 1000.5 and '1000.00' as the integer 1000.
			script7_202242.Add("ALTER TABLE [Entities_User] ADD [MaxLimitAmountCards] decimal(18,2) NULL;");
			// NOT NULL DEFAULT 0 is required to add a non-null column to a table that may already
			// hold rows. Those rows get 0.
			script7_202242.Add("ALTER TABLE [ExportAccFiles] ADD [IsTipHotelTaxAmountSplitted] bit NOT NULL DEFAULT 0;");
			// BusinessTripNameRequiredType on ExpenseCategories is nvarchar(50) text.
			script7_202242.Add("ALTER TABLE [ExpenseCategories] ADD [BusinessTripNameRequiredType] nvarchar(50) NULL;");
			// COLUMN is optional in SQLite's ADD syntax. This foreign key column is allowed
			// because it defaults to NULL.
			script7_202242.Add("ALTER TABLE [InternalMailMessages] ADD COLUMN [RealUserID] INTEGER NULL REFERENCES [Entities_User]([ID]);");
			_scripts.Add(script7_202242);


			// -------------------
			List<string> script7_202243 = new List<string>();
			// Pinned on InternalMailMessages is a nullable bit; existing messages read NULL.
			script7_202243.Add("ALTER TABLE InternalMailMessages ADD [Pinned] bit  NULL;");
			// Existing CompanyVehicleParameters rows get 0 for the new flag. Without a default,
			// the NOT NULL add would fail.
			script7_202243.Add("ALTER TABLE [CompanyVehicleParameters] ADD [IsRegistrationDocumentRequired] bit NOT NULL DEFAULT 0;");
			// The twelve MC payment flags that follow are each their own nullable bit. No
			// constraint ties them to IsMCPaymentLimited, so any combination is accepted.
			script7_202243.Add("ALTER TABLE [IssuedCardConfigurations] ADD [IsMCPaymentLimited] bit NULL;");
			script7_202243.Add("ALTER TABLE [IssuedCardConfigurations] ADD [AllowPlaneMCPayment] bit NULL;");
			script7_202243.Add("ALTER TABLE [IssuedCardConfigurations] ADD [AllowCarRentalMCPayment] bit NULL;");
			script7_202243.Add("ALTER TABLE [IssuedCardConfigurations] ADD [AllowHotelMCPayment] bit NULL;");
			script7_202243.Add("ALTER TABLE [IssuedCardConfigurations] ADD [AllowTrainMCPayment] bit NULL;");
			script7_202243.Add("ALTER TABLE [IssuedCardConfigurations] ADD [AllowPublicTransportMCPayment] bit NULL;");
			script7_202243.Add("ALTER TABLE [IssuedCardConfigurations] ADD [AllowTollMCPayment] bit NULL;");
			script7_202243.Add("ALTER TABLE [IssuedCardConfigurations] ADD [AllowFuelMCPayment] bit NULL;");
			script7_202243.Add("ALTER TABLE [IssuedCardConfigurations] ADD [AllowRestaurantMCPayment] bit NULL;");
			script7_202243.Add("ALTER TABLE [IssuedCardConfigurations] ADD [AllowParkingMCPayment] bit NULL;");
			script7_202243.Add("ALTER TABLE [IssuedCardConfigurations] ADD [AllowPhoneMCPayment] bit NULL;");
			script7_202243.Add("ALTER TABLE [IssuedCardConfigurations] ADD [AllowOtherMCPayment] bit NULL;");
			script7_202243.Add("ALTER TABLE [IssuedCardConfigurations] ADD [AllowTaxiMCPayment] bit NULL;");
			// Fifteen statements in this script: one on InternalMailMessages, one on
			// CompanyVehicleParameters and thirteen on IssuedCardConfigurations.
			_scripts.Add(script7_202243);

			// -----------------------
			List<string> script7_20224 = new List<string>();
			// IsUnjustifiedPaymentLimited is one more IssuedCardConfigurations flag, separate from
			// the MC payment flags of the previous script.
			script7_20224.Add("ALTER TABLE [IssuedCardConfigurations] ADD [IsUnjustifiedPaymentLimited] bit NULL;");
			// HomePlaceID and WorkPlaceID are nvarchar(256) text values with no link to any place
			// table.
			script7_20224.Add("ALTER TABLE Entities_User ADD [HomePlaceID] nvarchar(256)  NULL;");
			script7_20224.Add("ALTER TABLE Entities_User ADD [WorkPlaceID] nvarchar(256)  NULL;");
			_scripts.Add(script7_20224);

			// -----------------------
			List<string> script7_20225 = new List<string>();
			// IF NOT EXISTS makes these statements no-ops when the table or index is already
			// present, so this part of the script tolerates a second run.
			script7_20225.Add("CREATE TABLE IF NOT EXISTS ExpenseInternalGuests (ID INTEGER PRIMARY KEY AUTOINCREMENT, ExpenseID INTEGER NOT NULL, InternalGuestID INTEGER NOT NULL, FOREIGN KEY (ExpenseID) REFERENCES Expenses(ID) ON DELETE NO ACTION ON UPDATE NO ACTION, FOREIGN KEY (InternalGuestID) REFERENCES InternalGuests(ID) ON DELETE NO ACTION ON UPDATE NO ACTION);");
			// IF NOT EXISTS checks only the index name, so creation is also skipped when an index
			// of that name already exists on another table.
			script7_20225.Add("CREATE INDEX IF NOT EXISTS IX_FK_ExpenseExpenseInternalGuest ON ExpenseInternalGuests (ExpenseID);");
			script7_20225.Add("CREATE INDEX IF NOT EXISTS IX_FK_InternalGuestExpenseInternalGuest ON ExpenseInternalGuests (InternalGuestID);");
			// This ALTER has no IF NOT EXISTS form in SQLite and fails if the column already
			// exists, even though the statements above tolerate a re-run.
			script7_20225.Add("Alter table Countries ADD ExternalArchivingActivationDate DATETIME NULL;");
			_scripts.Add(script7_20225);

			// -------------------
			List<string> script7_20226 = new List<string>();
			// LastSyncDate on MobileDevices is a nullable DATETIME; existing devices read NULL.
			script7_20226.Add("Alter table MobileDevices ADD LastSyncDate DATETIME NULL;");
			_scripts.Add(script7_20226);

			// -------------------
			List<string> script7_20227 = new List<string>();
			// RealOwnerID on Documents is an int without REFERENCES.
			script7_20227.Add("Alter table Documents ADD RealOwnerID int NULL;");
			_scripts.Add(script7_20227);

			// -------------------
			List<string> script7_20228 = new List<string>();
			// TradCode on PerDiemVariables is varchar(100). The Roles flag after it has no
			// trailing semicolon.
			script7_20228.Add("ALTER TABLE PerDiemVariables ADD [TradCode] varchar(100)  NULL;");
			script7_20228.Add("ALTER TABLE [Roles] ADD [CanAccessInvoicesDataAnalysis] bit NULL");
			_scripts.Add(script7_20228);

			// --------------
			List<string> script7_20229 = new List<string>();
			// The three InvoiceDueDateReminder columns have the same shape as the ManagerReminder
			// columns added earlier to ExpenseReportTypes: one bit and two int delays.
			script7_20229.Add("ALTER TABLE ExpenseReportTypes ADD InvoiceDueDateReminderActivated bit NULL;");
			script7_20229.Add("ALTER TABLE ExpenseReportTypes ADD InvoiceDueDateReminderFirstDelay int  NULL;");
			script7_20229.Add("ALTER TABLE ExpenseReportTypes ADD InvoiceDueDateReminderNextDelay int  NULL;");
			// RegistrationNumber on Entities_Company is nvarchar(30) text.
			script7_20229.Add("Alter table Entities_Company ADD RegistrationNumber nvarchar(30) NULL;");
			_scripts.Add(script7_20229);

			// --------------
			List<string> script7_202210 = new List<string>();
			// Each quantity column is replaced in four steps: rename the old one, add the new one,
			// copy the values, drop the old one. The order matters: the copy needs both columns
			// present.
			script7_202210.Add("Alter table PlanSubscriptions RENAME COLUMN UserQty TO UserQtyOld;");
			// SQLite needs NOT NULL DEFAULT 0 to add this column to a table that has rows, so each
			// row holds 0 until the UPDATE below copies UserQtyOld in. A row whose UserQtyOld is
			// NULL makes that UPDATE fail on the NOT NULL constraint.
			script7_202210.Add("Alter table PlanSubscriptions ADD UserQty INTEGER NOT NULL DEFAULT 0;");
			// This copies every row's old value into the new column. The UPDATE has no WHERE
			// clause, so it touches all rows.
			script7_202210.Add("UPDATE PlanSubscriptions SET UserQty = UserQtyOld;");
			// Dropping the old column must come after the copy, otherwise the values are lost.
			script7_202210.Add("Alter table PlanSubscriptions DROP COLUMN UserQtyOld;");

			// RENAME COLUMN needs SQLite 3.25 or later and DROP COLUMN needs 3.35 or later. On an
			// older engine these statements fail.
			script7_202210.Add("Alter table PlanSubWebBillingLines RENAME COLUMN Qty TO QtyOld;");
			// The new Qty is nullable, so rows whose QtyOld is NULL copy over without error.
			script7_202210.Add("Alter table PlanSubWebBillingLines ADD Qty INTEGER NULL;");
			// The rename keeps QtyOld's values, so the copy moves them unchanged: a row with 5 in
			// QtyOld gets 5 in Qty.
			script7_202210.Add("UPDATE PlanSubWebBillingLines SET Qty = QtyOld;");
			// DROP COLUMN fails if the column is indexed, part of a key or used by a constraint,
			// so QtyOld must have none of these at this point.
			script7_202210.Add("Alter table PlanSubWebBillingLines DROP COLUMN QtyOld;");

			// The four Roles card permissions do not depend on the column rebuilds above; they
			// only share this script.
			script7_202210.Add("ALTER TABLE [Roles] ADD [CanAccessIssuedCards] bit NULL;");
			script7_202210.Add("ALTER TABLE [Roles] ADD [CanManageIssuedCards] bit NULL;");
			script7_202210.Add("ALTER TABLE [Roles] ADD [CanAccessIssuedCardsBalanceAccounts] bit NULL;");
			script7_202210.Add("ALTER TABLE [Roles] ADD [CanAccessIssuedCardsTransactions] bit NULL;");
			_scripts.Add(script7_202210);

			// ----------------------
			List<string> script7_202212 = new List<string>();
			// RealTransferUserID sits next to the TransferUserID added by an earlier script; both
			// are plain int columns.
			script7_202212.Add("ALTER TABLE ExpenseReportValidationSteps ADD RealTransferUserID int  NULL");
			_scripts.Add(script7_202212);

			// ----------------------
			List<string> script7_202213 = new List<string>();
			// SepaFileNameAdvances is nvarchar(150), wider than the nvarchar(100) declared for
			// SepaFileName by an earlier script.
			script7_202213.Add("ALTER TABLE Entities_Company ADD COLUMN SepaFileNameAdvances nvarchar(150) NULL;");
			script7_202213.Add("Alter table IssuedCards ADD TrackingNumber nvarchar(50) NULL;");
			script7_202213.Add("Alter table IssuedCards ADD ShippingMethod nvarchar(200) NULL;");
			// ExpenseMetadatas keys each value by (ExpenseID, Key), so an expense holds at most
			// one value per key. Value is NOT NULL.
			script7_202213.Add("CREATE TABLE [ExpenseMetadatas]([ExpenseID] bigint NOT NULL REFERENCES [Expenses]([ID]), [Key] nvarchar(50) NOT NULL, [Value] nvarchar(512) NOT NULL, PRIMARY KEY([ExpenseID], [Key]));");
			script7_202213.Add("Alter table ExpenseReportTypes ADD AllowExpenseRefusal bit NULL;");
			script7_202213.Add("Alter table ExpenseReportTypes ADD ExpenseRefusalDefaultNameFormat nvarchar(255) NULL;");
			script7_202213.Add("Alter table ExpenseReportTypes ADD ExpenseRefusalNotifyUser bit NULL;");
			script7_202213.Add("Alter table ExpenseReportTypes ADD ExpenseRefusalAddToExistingReport bit NULL;");
			// Eight statements across Entities_Company, IssuedCards, ExpenseMetadatas and
			// ExpenseReportTypes form this script.
			_scripts.Add(script7_202213);

			// ----------------------
			List<string> script7_202214 = new List<string>();
			// AdvancePaymentFileDocuments, created earlier, gains a Deleted column. 'ADD COLUMN'
			// and 'ADD' are used interchangeably in this script.
			script7_202214.Add("ALTER TABLE AdvancePaymentFileDocuments ADD COLUMN Deleted DATETIME NULL;");
			script7_202214.Add("Alter table WorkflowSteps ADD CustomWorkflowSpecificCode varchar(30) NULL;");
			// CustomWorkflowAxeID is a plain int without REFERENCES, like the other AxeID columns
			// added here.
			script7_202214.Add("Alter table WorkflowSteps ADD CustomWorkflowAxeID int NULL;");
			script7_202214.Add("Alter table Axes ADD UseCustomApprover bit NULL;");
			script7_202214.Add("Alter table WorkflowSteps ADD ConditionSatisfiedCustomWorkflowSpecificCode varchar(30) NULL;");
			script7_202214.Add("Alter table WorkflowSteps ADD ConditionSatisfiedCustomWorkflowAxeID int NULL;");
			// WorkflowStepAxeValeurs was created by an earlier script without a primary key. It
			// gets the same two custom columns as WorkflowSteps.
			script7_202214.Add("Alter table WorkflowStepAxeValeurs ADD CustomWorkflowSpecificCode varchar(30) NULL;");
			script7_202214.Add("Alter table WorkflowStepAxeValeurs ADD CustomWorkflowAxeID int NULL;");
			_scripts.Add(script7_202214);

			// ----------------------
			List<string> script7_202216 = new List<string>();
			// ON DELETE CASCADE removes a message's notifications when the message is deleted, but
			// only while foreign keys are enabled on the connection.
			script7_202216.Add("CREATE TABLE IF NOT EXISTS InternalMailMessageNotifications (ID INTEGER PRIMARY KEY AUTOINCREMENT, InternalMailMessageID INTEGER NOT NULL REFERENCES InternalMailMessages(ID) ON DELETE CASCADE ON UPDATE NO ACTION, UserID INTEGER NULL REFERENCES Entities_User(ID), GroupCode NVARCHAR(20) NULL);");
			// The index uses IF NOT EXISTS like the table, so running these two statements a
			// second time does not fail.
			script7_202216.Add("CREATE INDEX IF NOT EXISTS IX_FK_InternalMailMessageInternalMailMessageNotification ON InternalMailMessageNotifications (InternalMailMessageID);");
			_scripts.Add(script7_202216);

			// ----------------------
			List<string> script7_202217 = new List<string>();
			// CustomWorkflowAxeSplit goes to WorkflowSteps; CardOrderStatus and ShippingDate go to
			// IssuedCards.
			script7_202217.Add("Alter table WorkflowSteps ADD CustomWorkflowAxeSplit bit NULL;");
			script7_202217.Add("Alter table IssuedCards ADD CardOrderStatus varchar(30) NULL;");
			script7_202217.Add("Alter table IssuedCards ADD ShippingDate datetime  NULL;");
			_scripts.Add(script7_202217);

			// ----------------------
			List<string> script7_202219 = new List<string>();
			// CanReadOnlySupplierInvoice is a nullable bit on Roles.
			script7_202219.Add("ALTER TABLE Roles ADD CanReadOnlySupplierInvoice bit NULL;");
			_scripts.Add(script7_202219);

			// ----------------------
			List<string> script7_202221 = new List<string>();
			// This script has no statements but still takes one position in the list, so the
			// scripts after it keep their versions.
			_scripts.Add(script7_202221);

			// ----------------------
			List<string> script7_202222 = new List<string>();
			// Two Roles bits for procurement requests; existing roles read NULL for both.
			script7_202222.Add("ALTER TABLE Roles ADD CanAddProcurementRequest bit NULL;");
			script7_202222.Add("ALTER TABLE Roles ADD CanApproveProcurementRequest bit NULL;");
			_scripts.Add(script7_202222);

			// ----------------------
			List<string> script7_202223 = new List<string>();
			// The two purchase request bits have no trailing semicolon. The table and index
			// statements that follow do not depend on them.
			script7_202223.Add("ALTER TABLE Roles ADD CanAddPurchaseRequest bit null");
			script7_202223.Add("ALTER TABLE Roles ADD CanApprovePurchaseRequest bit null");

			// ExpenseCategoryAccountingAccounts table activation - DATABASE SHOULD ALREADY EXIST EVERYWHERE!
			script7_202223.Add("CREATE TABLE [ExpenseCategoryAccountingAccounts] ([ID] INT NOT NULL PRIMARY KEY, [UniqueID] NVARCHAR(255) NOT NULL, [AxeID] INT NOT NULL, [AxeValeurID] INT NOT NULL,[ExpenseCategoryID] INT NOT NULL, [CompanyID] INT NOT NULL, [Account] NVARCHAR(255) NOT NULL, [Deleted] DATETIME NULL, FOREIGN KEY (AxeID) REFERENCES Axes(ID), FOREIGN KEY (AxeValeurID) REFERENCES AxeValeurs(ID), FOREIGN KEY (ExpenseCategoryID) REFERENCES ExpenseCategories(ID), FOREIGN KEY (CompanyID) REFERENCES Entities_Company(ID), UNIQUE(CompanyID, ExpenseCategoryID,AxeID,AxeValeurID) ON CONFLICT IGNORE);");
			// In the table above, UNIQUE(...) ON CONFLICT IGNORE makes SQLite skip, without error,
			// an insert that repeats the four-column combination. The four indexes below each
			// cover one foreign-key column.
			script7_202223.Add("CREATE INDEX [ExpenseCategoryAccountingAccounts_IX_FK_ExpenseCategoryExpenseCategoryAccountingAccount] ON [ExpenseCategoryAccountingAccounts]([ExpenseCategoryID]);");
			script7_202223.Add("CREATE INDEX [ExpenseCategoryAccountingAccounts_IX_FK_AxeValeurExpenseCategoryAccountingAccount] ON [ExpenseCategoryAccountingAccounts]([AxeValeurID]);");
			script7_202223.Add("CREATE INDEX [ExpenseCategoryAccountingAccounts_IX_FK_AxeExpenseCategoryAccountingAccount] ON [ExpenseCategoryAccountingAccounts]([AxeID]);");
			script7_202223.Add("CREATE INDEX [ExpenseCategoryAccountingAccounts_IX_FK_CompanyExpenseCategoryAccountingAccount] ON [ExpenseCategoryAccountingAccounts]([CompanyID]);");

			// Hotel checkin and expense exceeding/to reimburse
			script7_202223.Add("ALTER TABLE Expenses ADD IsExceedingOrToReimburse bit NULL;");
			// HotelCheckInDate is varchar(26) text, not datetime, so the value is stored as
			// written. IsExceedingOrToReimburse above is a nullable bit.
			script7_202223.Add("ALTER TABLE Expenses ADD HotelCheckInDate varchar(26) NULL;");
			_scripts.Add(script7_202223);


			// ---------------------
			List<string> script7_202225 = new List<string>();
			// The unique (ExpenseCategoryID, PaymentMethodType) pair rejects a second setting for
			// the same category and payment method. The flags default to 0.
			script7_202225.Add("CREATE TABLE [ExpenseCategoryPaymentMethodSettings] ([Id] INT NOT NULL PRIMARY KEY, [ExpenseCategoryID] INT NOT NULL, [PaymentMethodType] NVARCHAR(20) NOT NULL, [ShowAlert] BIT NOT NULL DEFAULT 0, [AlertTradCode] NVARCHAR(100) NULL, [AdditionalReceipt] BIT NOT NULL DEFAULT 0,  [Deleted] DATETIME NULL, FOREIGN KEY (ExpenseCategoryID) REFERENCES ExpenseCategories(ID), UNIQUE(ExpenseCategoryID, PaymentMethodType ));");
			// This index covers ExpenseCategoryID, which is also the first column of the UNIQUE
			// constraint, whose automatic index can serve the same lookups.
			script7_202225.Add("CREATE INDEX [ExpenseCategoryPaymentMethodSettings_IX_FK_ExpenseCategoryExpenseCategoryPaymentMethodSetting] ON [ExpenseCategoryPaymentMethodSettings]([ExpenseCategoryID]);");
			// AccountToChargedWhenUnauthorizedExpense on AxeValeurs_PaymentMethod is varchar(50)
			// text.
			script7_202225.Add("ALTER TABLE AxeValeurs_PaymentMethod ADD AccountToChargedWhenUnauthorizedExpense varchar(50) NULL;");
			// AccountingAllocationMaxDeductibleAmount is decimal(18,2) and
			// AccountingAllocationRuleId is an int, both nullable on Expenses.
			script7_202225.Add("ALTER TABLE [Expenses] ADD [AccountingAllocationMaxDeductibleAmount] decimal(18,2) NULL;");
			script7_202225.Add("ALTER TABLE [Expenses] ADD [AccountingAllocationRuleId] int NULL;");
			// Existing accounts get 0 here, so the feature starts off on every account already
			// stored.
			script7_202225.Add("ALTER TABLE [Accounts] ADD [AccountingAllocationEnabled] bit NOT NULL DEFAULT 0;");
			// OcrBic is nvarchar(11), the usual maximum length of a BIC. As with every size here,
			// SQLite does not enforce it.
			script7_202225.Add("ALTER TABLE [Expenses] ADD [OcrBic] nvarchar(11)  NULL;");
			script7_202225.Add("ALTER TABLE [Expenses] ADD [OcrPurchaseOrderNumber] nvarchar(64)  NULL;");
			// This is a self-reference on PerDiemVariables, allowed in ADD COLUMN because the
			// default is NULL.
			script7_202225.Add("ALTER TABLE PerDiemVariables ADD ApplyIfIsAppliedPerDiemVariableID int REFERENCES PerDiemVariables(ID);");
			// Nine statements in one script: the settings table, its index and seven columns over
			// four tables.
			_scripts.Add(script7_202225);

			// ----------------------
			List<string> script7_202231 = new List<string>();
			// PurchaseRequestImportReportTypeID is an int with no REFERENCES clause, even though
			// the index below names ExpenseReportType.
			script7_202231.Add("alter table CompanyInvoiceParameters add PurchaseRequestImportReportTypeID int null;");
			// The index is on the column added by the previous statement, so the two statements
			// must stay in this order.
			script7_202231.Add("CREATE INDEX [IX_FK_CompanyInvoiceParameterExpenseReportType] ON [CompanyInvoiceParameters] ([PurchaseRequestImportReportTypeID]);");
			_scripts.Add(script7_202231);

			// ----------------------
			List<string> script7_202232 = new List<string>();
			// ExportAccFiles now has three bits added with NOT NULL DEFAULT 0 across scripts. Each
			// existing row gets 0 for this one.
			script7_202232.Add("ALTER TABLE [ExportAccFiles] ADD [IsExpenseSplitOnLimitExceeded] bit NOT NULL DEFAULT 0;");
			// Versions follow the order of the Add calls, not the variable names, so this script
			// comes before the next one in the list.
			_scripts.Add(script7_202232);

			// ---------------------
			List<string> script7_202226 = new List<string>();
			// This table is created after ExpenseCategoryPaymentMethodSettings, which it
			// references. The unique pair allows each setting to be attached to a company only
			// once.
			script7_202226.Add("CREATE TABLE [ExpenseCategoryPaymentMethodSettingCompanies] ([Id] INT NOT NULL PRIMARY KEY, [CompanyID] INT NOT NULL, [ExpenseCategoryPaymentMethodSettingId] INT NOT NULL, [Deleted] DATETIME NULL, FOREIGN KEY (ExpenseCategoryPaymentMethodSettingId) REFERENCES ExpenseCategoryPaymentMethodSettings(ID), FOREIGN KEY (CompanyID) REFERENCES Entities_Company(ID), UNIQUE(ExpenseCategoryPaymentMethodSettingId, CompanyID ));");
			// This table references ExpenseCategoryPaymentMethodSettings(ID), whose key column is
			// declared [Id]. SQLite identifiers ignore case, so the reference names that column.
			script7_202226.Add("CREATE INDEX [ExpenseCategoryPaymentMethodSettingCompanies_IX_FK_ExpenseCategoryPaymentMethodSettingExpenseCategoryPaymentMethodSettingCompany] ON [ExpenseCategoryPaymentMethodSettingCompanies]([ExpenseCategoryPaymentMethodSettingId]);");
			script7_202226.Add("CREATE INDEX [ExpenseCategoryPaymentMethodSettingCompanies_IX_FK_CompanyExpenseCategoryPaymentMethodSettingCompany] ON [ExpenseCategoryPaymentMethodSettingCompanies]([CompanyID]);");
			_scripts.Add(script7_202226);

			// ------------------------------
			List<string> scriptSupplierInvoice23_DEV = new List<string>();
			// IsAIGenerated is a nullable bit and AIGenerator is nvarchar(32) text, both on
			// Documents.
			scriptSupplierInvoice23_DEV.Add("ALTER TABLE [Documents] ADD [IsAIGenerated] bit  NULL;");
			scriptSupplierInvoice23_DEV.Add("ALTER TABLE [Documents] ADD [AIGenerator] nvarchar(32)  NULL;");
			// This is the last script added, so it has the highest position. A new script goes
			// after this Add call.
			_scripts.Add(scriptSupplierInvoice23_DEV);
		}
	}
}
