/*
 * Exposes static string properties on obsarioApp. Each one returns the localized text stored under
 * a single resource key, and each key is spelled exactly like its property. Every getter hands its
 * key and resourceCulture to the class's ResourceManager at the moment it is read. Nothing is
 * cached here, so each access performs a fresh lookup. Keys come in families: a base key plus
 * variants ending in _MISSIONORDERS, _SUPPLIER_INVOICES or WITHOUTCURRENCY. Each variant is looked
 * up on its own, with no fallback from one variant to another. No getter depends on any other, so
 * they can be read in any order.
 */
namespace obsario.Resources {
    
    
    public partial class obsarioApp {
        
        /// <summary>
        /// The key is the full name followed by an empty literal. C# joins the two constant strings
        /// at compile time, so the lookup uses exactly the name above. If no entry for this key
        /// exists in resourceCulture or any of its fallback cultures, ResourceManager.GetString
        /// returns null rather than throwing. Callers that concatenate or format the result must
        /// therefore allow for null.
        /// </summary>
        public static string EXPORT_ACC_VARIABLES_CODE_EXPENSEAMOUNTINCOMPANYCURFORREPORTING_MISSIONORDERS {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_EXPENSEAMOUNTINCOMPANYCURFORREPORTING_MISSIONORDERS" +
                        "", resourceCulture);
            }
        }
        
        /// <summary>
        /// WITHOUTCURRENCY is simply part of the key text. This getter strips, trims or formats
        /// nothing, so any difference from the matching amount key lies wholly in what the resource
        /// file stores for it.
        /// </summary>
        public static string EXPORT_ACC_VARIABLES_CODE_EXPENSEAMOUNTINCOMPANYCURFORREPORTINGWITHOUTCURRENCY {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_EXPENSEAMOUNTINCOMPANYCURFORREPORTINGWITHOUTCURRENCY", resourceCulture);
            }
        }
        
        /// <summary>
        /// The value is read anew on every access. Whatever resourceCulture holds at that moment
        /// decides which culture ResourceManager searches. When resourceCulture is null,
        /// ResourceManager uses the calling thread's current UI culture instead.
        /// </summary>
        public static string EXPORT_ACC_VARIABLES_CODE_EXPENSEAMOUNTTTCNOTFOREXPORT {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_EXPENSEAMOUNTTTCNOTFOREXPORT", resourceCulture);
            }
        }
        
        /// <summary>
        /// Base key of the EXPENSECATEGORY family. The _MISSIONORDERS and _SUPPLIER_INVOICES
        /// properties that follow use separate keys. A resource set that defines only this base
        /// entry still yields null for those variants.
        /// </summary>
        public static string EXPORT_ACC_VARIABLES_CODE_EXPENSECATEGORY {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_EXPENSECATEGORY", resourceCulture);
            }
        }
        
        /// <summary>
        /// Independent of the base EXPENSECATEGORY key. It returns null if only the base entry is
        /// present, because this code never substitutes one key for another.
        /// </summary>
        public static string EXPORT_ACC_VARIABLES_CODE_EXPENSECATEGORY_MISSIONORDERS {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_EXPENSECATEGORY_MISSIONORDERS", resourceCulture);
            }
        }
        
        /// <summary>
        /// Same pattern as the mission-order variant. The suffix is matched literally, so renaming
        /// the property without renaming the resource entry leaves the getter returning null.
        /// </summary>
        public static string EXPORT_ACC_VARIABLES_CODE_EXPENSECATEGORY_SUPPLIER_INVOICES {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_EXPENSECATEGORY_SUPPLIER_INVOICES", resourceCulture);
            }
        }
        
        /// <summary>
        /// ResourceManager compares keys case-sensitively unless its IgnoreCase flag is set. The
        /// upper-case spelling here must therefore match the resource entry exactly.
        /// </summary>
        public static string EXPORT_ACC_VARIABLES_CODE_EXPENSECATEGORYNAME {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_EXPENSECATEGORYNAME", resourceCulture);
            }
        }
        
        /// <summary>
        /// A plain lookup with no parameters or formatting. The string comes back exactly as the
        /// resource file stores it for the chosen culture.
        /// </summary>
        public static string EXPORT_ACC_VARIABLES_CODE_EXPENSECATEGORYTYPE {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_EXPENSECATEGORYTYPE", resourceCulture);
            }
        }
        
        /// <summary>
        /// Base key of the EXPENSECHARGEACCOUNT family. Its _SUPPLIER_INVOICES and GUEST relatives
        /// below are separate entries with separate lookups.
        /// </summary>
        public static string EXPORT_ACC_VARIABLES_CODE_EXPENSECHARGEACCOUNT {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_EXPENSECHARGEACCOUNT", resourceCulture);
            }
        }
        
        /// <summary>
        /// The _SUPPLIER_INVOICES suffix is matched literally. There is no fallback to the base
        /// EXPENSECHARGEACCOUNT key when this entry is absent.
        /// </summary>
        public static string EXPORT_ACC_VARIABLES_CODE_EXPENSECHARGEACCOUNT_SUPPLIER_INVOICES {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_EXPENSECHARGEACCOUNT_SUPPLIER_INVOICES", resourceCulture);
            }
        }
        
        /// <summary>
        /// GUEST is appended to the key without an underscore. This makes it a distinct name rather
        /// than a suffixed variant, and it must be spelled that way in the resource file.
        /// </summary>
        public static string EXPORT_ACC_VARIABLES_CODE_EXPENSECHARGEACCOUNTGUEST {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_EXPENSECHARGEACCOUNTGUEST", resourceCulture);
            }
        }
        
        /// <summary>
        /// Base key. The _MISSIONORDERS variant that follows is resolved separately.
        /// </summary>
        public static string EXPORT_ACC_VARIABLES_CODE_EXPENSECOMMENT {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_EXPENSECOMMENT", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_EXPENSECOMMENT_MISSIONORDERS {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_EXPENSECOMMENT_MISSIONORDERS", resourceCulture);
            }
        }
        
        /// <summary>
        /// Returns a string, not a number. Any count-related meaning is left to the caller, since
        /// nothing here parses the text.
        /// </summary>
        public static string EXPORT_ACC_VARIABLES_CODE_EXPENSECOUNT {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_EXPENSECOUNT", resourceCulture);
            }
        }
        
        /// <summary>
        /// A separate entry from the base EXPENSECOUNT key, with no shared fallback.
        /// </summary>
        public static string EXPORT_ACC_VARIABLES_CODE_EXPENSECOUNT_SUPPLIER_INVOICES {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_EXPENSECOUNT_SUPPLIER_INVOICES", resourceCulture);
            }
        }
        
        /// <summary>
        /// Returns a string, not a date. The resource text is passed through unchanged, and no
        /// parsing or culture-specific date formatting happens here.
        /// </summary>
        public static string EXPORT_ACC_VARIABLES_CODE_EXPENSEDATE {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_EXPENSEDATE", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_EXPENSEDATE_MISSIONORDERS {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_EXPENSEDATE_MISSIONORDERS", resourceCulture);
            }
        }
        
        /// <summary>
        /// Base of a three-key family: plain, _MISSIONORDERS and _SUPPLIER_INVOICES. Each is
        /// fetched by its own getter.
        /// </summary>
        public static string EXPORT_ACC_VARIABLES_CODE_EXPENSEDESCRIPTION {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_EXPENSEDESCRIPTION", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_EXPENSEDESCRIPTION_MISSIONORDERS {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_EXPENSEDESCRIPTION_MISSIONORDERS", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_EXPENSEDESCRIPTION_SUPPLIER_INVOICES {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_EXPENSEDESCRIPTION_SUPPLIER_INVOICES", resourceCulture);
            }
        }
        
        /// <summary>
        /// DEVISECODE and DEVISESIGLE have IMPUTDEVISE counterparts further down. The two sets are
        /// independent lookups, and nothing here links one to the other.
        /// </summary>
        public static string EXPORT_ACC_VARIABLES_CODE_EXPENSEDEVISECODE {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_EXPENSEDEVISECODE", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_EXPENSEDEVISESIGLE {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_EXPENSEDEVISESIGLE", resourceCulture);
            }
        }
        
        /// <summary>
        /// Base of the HT amount family. The _MISSIONORDERS, _SUPPLIER_INVOICES and WITHOUTCURRENCY
        /// keys that follow are each looked up on their own.
        /// </summary>
        public static string EXPORT_ACC_VARIABLES_CODE_EXPENSEHTAMOUNTINCOMPANYCURFORREPORTING {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_EXPENSEHTAMOUNTINCOMPANYCURFORREPORTING", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_EXPENSEHTAMOUNTINCOMPANYCURFORREPORTING_MISSIONORDERS {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_EXPENSEHTAMOUNTINCOMPANYCURFORREPORTING_MISSIONORDERS", resourceCulture);
            }
        }
        
        /// <summary>
        /// The trailing empty literal is folded into the constant at compile time. It changes
        /// nothing about the key that is looked up.
        /// </summary>
        public static string EXPORT_ACC_VARIABLES_CODE_EXPENSEHTAMOUNTINCOMPANYCURFORREPORTING_SUPPLIER_INVOICES {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_EXPENSEHTAMOUNTINCOMPANYCURFORREPORTING_SUPPLIER_INVOICES" +
                        "", resourceCulture);
            }
        }
        
        /// <summary>
        /// Like the other WITHOUTCURRENCY keys, this differs from its sibling only in the key text.
        /// The getter applies no currency handling of its own.
        /// </summary>
        public static string EXPORT_ACC_VARIABLES_CODE_EXPENSEHTAMOUNTINCOMPANYCURFORREPORTINGWITHOUTCURRENCY {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_EXPENSEHTAMOUNTINCOMPANYCURFORREPORTINGWITHOUTCURRENCY", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_EXPENSEHTAMOUNTINCOMPANYCURINCLUDINGUNREIMBURSABLE {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_EXPENSEHTAMOUNTINCOMPANYCURINCLUDINGUNREIMBURSABLE", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key is split mid-word across two literals. Joined, they spell the full property name
        /// ending in _SUPPLIER_INVOICES. When editing, keep both halves intact: a typo in either
        /// yields a key that silently returns null.
        /// </summary>
        public static string EXPORT_ACC_VARIABLES_CODE_EXPENSEHTAMOUNTINCOMPANYCURINCLUDINGUNREIMBURSABLE_SUPPLIER_INVOICES {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_EXPENSEHTAMOUNTINCOMPANYCURINCLUDINGUNREIMBURSABLE_SUPPLIE" +
                        "R_INVOICES", resourceCulture);
            }
        }
        
        /// <summary>
        /// Base key. Its _SUPPLIER_INVOICES and INIMPUTDEVISE relatives below are separate entries.
        /// </summary>
        public static string EXPORT_ACC_VARIABLES_CODE_EXPENSEHTANDTAXNOTRECOVERAMOUNT {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_EXPENSEHTANDTAXNOTRECOVERAMOUNT", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_EXPENSEHTANDTAXNOTRECOVERAMOUNT_SUPPLIER_INVOICES {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_EXPENSEHTANDTAXNOTRECOVERAMOUNT_SUPPLIER_INVOICES", resourceCulture);
            }
        }
        
        /// <summary>
        /// INIMPUTDEVISE is joined directly to the key without an underscore. Unlike the
        /// _SUPPLIER_INVOICES and _MISSIONORDERS variants, it reads as one continuous name.
        /// </summary>
        public static string EXPORT_ACC_VARIABLES_CODE_EXPENSEHTANDTAXNOTRECOVERAMOUNTINIMPUTDEVISE {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_EXPENSEHTANDTAXNOTRECOVERAMOUNTINIMPUTDEVISE", resourceCulture);
            }
        }
        
        /// <summary>
        /// Base of the IMPUTDEVISECODE family. Both suffixed variants below are looked up
        /// independently of it.
        /// </summary>
        public static string EXPORT_ACC_VARIABLES_CODE_EXPENSEIMPUTDEVISECODE {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_EXPENSEIMPUTDEVISECODE", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_EXPENSEIMPUTDEVISECODE_MISSIONORDERS {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_EXPENSEIMPUTDEVISECODE_MISSIONORDERS", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_EXPENSEIMPUTDEVISECODE_SUPPLIER_INVOICES {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_EXPENSEIMPUTDEVISECODE_SUPPLIER_INVOICES", resourceCulture);
            }
        }
        
        /// <summary>
        /// Mirrors the IMPUTDEVISECODE family key for key: plain, _MISSIONORDERS and
        /// _SUPPLIER_INVOICES.
        /// </summary>
        public static string EXPORT_ACC_VARIABLES_CODE_EXPENSEIMPUTDEVISESIGLE {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_EXPENSEIMPUTDEVISESIGLE", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_EXPENSEIMPUTDEVISESIGLE_MISSIONORDERS {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_EXPENSEIMPUTDEVISESIGLE_MISSIONORDERS", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_EXPENSEIMPUTDEVISESIGLE_SUPPLIER_INVOICES {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_EXPENSEIMPUTDEVISESIGLE_SUPPLIER_INVOICES", resourceCulture);
            }
        }
        
        /// <summary>
        /// Despite the IS prefix, this returns a string from resources, not a bool. Any true/false
        /// meaning belongs to the caller.
        /// </summary>
        public static string EXPORT_ACC_VARIABLES_CODE_EXPENSEISABROADEXPENSE {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_EXPENSEISABROADEXPENSE", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_EXPENSEISBILLABLE {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_EXPENSEISBILLABLE", resourceCulture);
            }
        }
        
        /// <summary>
        /// Another IS-prefixed key returning plain resource text. Nothing here evaluates a
        /// condition.
        /// </summary>
        public static string EXPORT_ACC_VARIABLES_CODE_EXPENSEISEXCEEDINGORTOREIMBURSE {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_EXPENSEISEXCEEDINGORTOREIMBURSE", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_EXPENSEISREIMBURSABLE {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_EXPENSEISREIMBURSABLE", resourceCulture);
            }
        }
        
        /// <summary>
        /// EXPENSEREF and EXPENSEREFERENCE are distinct keys. The getter for one never reads the
        /// other, even though one name is a prefix of the other.
        /// </summary>
        public static string EXPORT_ACC_VARIABLES_CODE_EXPENSEREF {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_EXPENSEREF", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_EXPENSEREF_MISSIONORDERS {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_EXPENSEREF_MISSIONORDERS", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_EXPENSEREF_SUPPLIER_INVOICES {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_EXPENSEREF_SUPPLIER_INVOICES", resourceCulture);
            }
        }
        
        /// <summary>
        /// The full word REFERENCE makes this a different entry from EXPENSEREF and its suffixed
        /// variants.
        /// </summary>
        public static string EXPORT_ACC_VARIABLES_CODE_EXPENSEREFERENCE {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_EXPENSEREFERENCE", resourceCulture);
            }
        }
        
        /// <summary>
        /// Base key. Its _MISSIONORDERS and WITHOUTCURRENCY variants below are separate lookups.
        /// </summary>
        public static string EXPORT_ACC_VARIABLES_CODE_EXPENSEREIMBURSABLEAMOUNTINCOMPANYCURFORREPORTING {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_EXPENSEREIMBURSABLEAMOUNTINCOMPANYCURFORREPORTING", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key is split after MISSIONO. Together the two literals spell the _MISSIONORDERS key
        /// exactly, and both halves must stay in step with the resource entry.
        /// </summary>
        public static string EXPORT_ACC_VARIABLES_CODE_EXPENSEREIMBURSABLEAMOUNTINCOMPANYCURFORREPORTING_MISSIONORDERS {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_EXPENSEREIMBURSABLEAMOUNTINCOMPANYCURFORREPORTING_MISSIONO" +
                        "RDERS", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key is split after WITHOUTCU. Joined, the literals give the full WITHOUTCURRENCY
        /// name, and a change to either half alters the key.
        /// </summary>
        public static string EXPORT_ACC_VARIABLES_CODE_EXPENSEREIMBURSABLEAMOUNTINCOMPANYCURFORREPORTINGWITHOUTCURRENCY {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_EXPENSEREIMBURSABLEAMOUNTINCOMPANYCURFORREPORTINGWITHOUTCU" +
                        "RRENCY", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_EXPENSEREPORTTYPE {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_EXPENSEREPORTTYPE", resourceCulture);
            }
        }
        
        /// <summary>
        /// Base key. The _MISSIONORDERS and WITHOUTCURRENCY entries that follow are resolved
        /// separately.
        /// </summary>
        public static string EXPORT_ACC_VARIABLES_CODE_EXPENSETAXTOTALINCOMPANYCURFORREPORTING {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_EXPENSETAXTOTALINCOMPANYCURFORREPORTING", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_EXPENSETAXTOTALINCOMPANYCURFORREPORTING_MISSIONORDERS {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_EXPENSETAXTOTALINCOMPANYCURFORREPORTING_MISSIONORDERS", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_EXPENSETAXTOTALINCOMPANYCURFORREPORTINGWITHOUTCURRENCY {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_EXPENSETAXTOTALINCOMPANYCURFORREPORTINGWITHOUTCURRENCY", resourceCulture);
            }
        }
        
        /// <summary>
        /// Base of the total-amount keys. The SPLITADVANCES, SPLITTAXRATES and INIMPUTDEVISE
        /// relatives below are each distinct entries.
        /// </summary>
        public static string EXPORT_ACC_VARIABLES_CODE_EXPENSETOTALAMOUNT {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_EXPENSETOTALAMOUNT", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_EXPENSETOTALAMOUNT_SUPPLIER_INVOICES {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_EXPENSETOTALAMOUNT_SUPPLIER_INVOICES", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_EXPENSETOTALAMOUNTINIMPUTDEVISE {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_EXPENSETOTALAMOUNTINIMPUTDEVISE", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_EXPENSETOTALAMOUNTINIMPUTDEVISE_SUPPLIER_INVOICES {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_EXPENSETOTALAMOUNTINIMPUTDEVISE_SUPPLIER_INVOICES", resourceCulture);
            }
        }
        
        /// <summary>
        /// SPLITADVANCES is part of the key name. No splitting or arithmetic happens in this
        /// getter, which only returns resource text.
        /// </summary>
        public static string EXPORT_ACC_VARIABLES_CODE_EXPENSETOTALAMOUNTSPLITADVANCES {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_EXPENSETOTALAMOUNTSPLITADVANCES", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_EXPENSETOTALAMOUNTSPLITTAXRATES {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_EXPENSETOTALAMOUNTSPLITTAXRATES", resourceCulture);
            }
        }
        
        /// <summary>
        /// Combines the SPLITTAXRATES and INIMPUTDEVISE parts into one key. It shares no lookup
        /// with either shorter key.
        /// </summary>
        public static string EXPORT_ACC_VARIABLES_CODE_EXPENSETOTALAMOUNTSPLITTAXRATESINIMPUTDEVISE {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_EXPENSETOTALAMOUNTSPLITTAXRATESINIMPUTDEVISE", resourceCulture);
            }
        }
        
        /// <summary>
        /// EXTERNALGUEST and INTERNALGUEST are separate keys, and each is fetched by its own
        /// getter.
        /// </summary>
        public static string EXPORT_ACC_VARIABLES_CODE_EXTERNALGUEST {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_EXTERNALGUEST", resourceCulture);
            }
        }
        
        /// <summary>
        /// Starts a group in which ACCTG, APPROV and VERIF each have DATE, FIRSTNAME, LASTNAME and
        /// MAIL keys, while SUBMS has only DATE. Each of these is an independent lookup.
        /// </summary>
        public static string EXPORT_ACC_VARIABLES_CODE_FIRSTACCTGDATE {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_FIRSTACCTGDATE", resourceCulture);
            }
        }
        
        /// <summary>
        /// The leading FIRST and the trailing FIRSTNAME are both literal parts of the key.
        /// LASTACCTGFIRSTNAME is a different entry.
        /// </summary>
        public static string EXPORT_ACC_VARIABLES_CODE_FIRSTACCTGFIRSTNAME {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_FIRSTACCTGFIRSTNAME", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_FIRSTACCTGLASTNAME {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_FIRSTACCTGLASTNAME", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_FIRSTACCTGMAIL {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_FIRSTACCTGMAIL", resourceCulture);
            }
        }
        
        /// <summary>
        /// Same four-key shape as the ACCTG group: DATE, FIRSTNAME, LASTNAME, MAIL.
        /// </summary>
        public static string EXPORT_ACC_VARIABLES_CODE_FIRSTAPPROVDATE {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_FIRSTAPPROVDATE", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_FIRSTAPPROVFIRSTNAME {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_FIRSTAPPROVFIRSTNAME", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_FIRSTAPPROVLASTNAME {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_FIRSTAPPROVLASTNAME", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_FIRSTAPPROVMAIL {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_FIRSTAPPROVMAIL", resourceCulture);
            }
        }
        
        /// <summary>
        /// SUBMS appears only with DATE in both the FIRST and the LAST groups.
        /// </summary>
        public static string EXPORT_ACC_VARIABLES_CODE_FIRSTSUBMSDATE {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_FIRSTSUBMSDATE", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_FIRSTVERIFDATE {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_FIRSTVERIFDATE", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_FIRSTVERIFFIRSTNAME {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_FIRSTVERIFFIRSTNAME", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_FIRSTVERIFLASTNAME {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_FIRSTVERIFLASTNAME", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_FIRSTVERIFMAIL {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_FIRSTVERIFMAIL", resourceCulture);
            }
        }
        
        /// <summary>
        /// Base key. Its WITHOUTCURRENCY counterpart is looked up separately.
        /// </summary>
        public static string EXPORT_ACC_VARIABLES_CODE_FORFEITAMOUNTINCOMPANYCURRENCY {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_FORFEITAMOUNTINCOMPANYCURRENCY", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_FORFEITAMOUNTINCOMPANYCURRENCYWITHOUTCURRENCY {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_FORFEITAMOUNTINCOMPANYCURRENCYWITHOUTCURRENCY", resourceCulture);
            }
        }
        
        /// <summary>
        /// Returns a string. Any quantity is not parsed or validated here.
        /// </summary>
        public static string EXPORT_ACC_VARIABLES_CODE_FORFEITQTY {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_FORFEITQTY", resourceCulture);
            }
        }
        
        /// <summary>
        /// TOTALAMOUNT makes this a distinct entry from FORFEITAMOUNTINCOMPANYCURRENCY. It also has
        /// its own WITHOUTCURRENCY counterpart.
        /// </summary>
        public static string EXPORT_ACC_VARIABLES_CODE_FORFEITTOTALAMOUNTINCOMPANYCURRENCY {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_FORFEITTOTALAMOUNTINCOMPANYCURRENCY", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_FORFEITTOTALAMOUNTINCOMPANYCURRENCYWITHOUTCURRENCY {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_FORFEITTOTALAMOUNTINCOMPANYCURRENCYWITHOUTCURRENCY", resourceCulture);
            }
        }
        
        /// <summary>
        /// The FUEL keys are three unrelated lookups. None of them derives its value from another.
        /// </summary>
        public static string EXPORT_ACC_VARIABLES_CODE_FUELAVERAGECONSUMPTIONSINCELASTREFILL {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_FUELAVERAGECONSUMPTIONSINCELASTREFILL", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_FUELMILEAGE {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_FUELMILEAGE", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_FUELVOLUME {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_FUELVOLUME", resourceCulture);
            }
        }
        
        /// <summary>
        /// Returns text, not a number. Nothing here counts anything.
        /// </summary>
        public static string EXPORT_ACC_VARIABLES_CODE_GUESTCOUNT {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_GUESTCOUNT", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_HOTELCHECKINDATE {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_HOTELCHECKINDATE", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_HOTELNIGHTS {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_HOTELNIGHTS", resourceCulture);
            }
        }
        
        /// <summary>
        /// Base key. The WITHOUTCURRENCY variant follows as a separate entry.
        /// </summary>
        public static string EXPORT_ACC_VARIABLES_CODE_HOTELTAXAMOUNTINCOMPANYCURFORREPORTING {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_HOTELTAXAMOUNTINCOMPANYCURFORREPORTING", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_HOTELTAXAMOUNTINCOMPANYCURFORREPORTINGWITHOUTCURRENCY {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_HOTELTAXAMOUNTINCOMPANYCURFORREPORTINGWITHOUTCURRENCY", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_INTERNALGUEST {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_INTERNALGUEST", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_INVITEDBY {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_INVITEDBY", resourceCulture);
            }
        }
        
        /// <summary>
        /// Base key. INIMPUTDEVISE is joined without an underscore to form its counterpart.
        /// </summary>
        public static string EXPORT_ACC_VARIABLES_CODE_INVOICELINEAMOUNTDEDUCTEDDEPOSITAMOUNT {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_INVOICELINEAMOUNTDEDUCTEDDEPOSITAMOUNT", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_INVOICELINEAMOUNTDEDUCTEDDEPOSITAMOUNTINIMPUTDEVISE {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_INVOICELINEAMOUNTDEDUCTEDDEPOSITAMOUNTINIMPUTDEVISE", resourceCulture);
            }
        }
        
        /// <summary>
        /// Distinct from the DEDUCTEDDEPOSITAMOUNT key above, with its own INIMPUTDEVISE
        /// counterpart.
        /// </summary>
        public static string EXPORT_ACC_VARIABLES_CODE_INVOICELINEDEPOSITAMOUNT {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_INVOICELINEDEPOSITAMOUNT", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_INVOICELINEDEPOSITAMOUNTINIMPUTDEVISE {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_INVOICELINEDEPOSITAMOUNTINIMPUTDEVISE", resourceCulture);
            }
        }
        
        /// <summary>
        /// A plain lookup. Whatever status wording the resource holds is returned unchanged.
        /// </summary>
        public static string EXPORT_ACC_VARIABLES_CODE_ISSUEDCARDSTATUS {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_ISSUEDCARDSTATUS", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_JUSTIFICATIONSTATUS {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_JUSTIFICATIONSTATUS", resourceCulture);
            }
        }
        
        /// <summary>
        /// Starts the LAST group, which mirrors the FIRST group's ACCTG, APPROV, SUBMS and VERIF
        /// keys by name.
        /// </summary>
        public static string EXPORT_ACC_VARIABLES_CODE_LASTACCTGDATE {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_LASTACCTGDATE", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_LASTACCTGFIRSTNAME {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_LASTACCTGFIRSTNAME", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_LASTACCTGLASTNAME {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_LASTACCTGLASTNAME", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_LASTACCTGMAIL {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_LASTACCTGMAIL", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_LASTAPPROVDATE {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_LASTAPPROVDATE", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_LASTAPPROVFIRSTNAME {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_LASTAPPROVFIRSTNAME", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_LASTAPPROVLASTNAME {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_LASTAPPROVLASTNAME", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_LASTAPPROVMAIL {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_LASTAPPROVMAIL", resourceCulture);
            }
        }
        
        /// <summary>
        /// Despite sharing the LAST prefix, this key is not part of the LASTACCTG, LASTAPPROV,
        /// LASTSUBMS or LASTVERIF group around it. It is an independent entry.
        /// </summary>
        public static string EXPORT_ACC_VARIABLES_CODE_LASTFOUR {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_LASTFOUR", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_LASTSUBMSDATE {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_LASTSUBMSDATE", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_LASTVERIFDATE {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_LASTVERIFDATE", resourceCulture);
            }
        }
        
        /// <summary>
        /// Like every getter here, this performs its own GetString call with resourceCulture. It
        /// returns null when neither that culture nor its fallbacks define the key.
        /// </summary>
        public static string EXPORT_ACC_VARIABLES_CODE_LASTVERIFFIRSTNAME {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_LASTVERIFFIRSTNAME", resourceCulture);
            }
        }
    }
}
