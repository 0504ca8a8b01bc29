namespace obsario.Resources {
    public partial class obsarioApp {
        
        public static string EXPORT_ACC_VARIABLES_CODE_LASTVERIFLASTNAME {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_LASTVERIFLASTNAME", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_LASTVERIFMAIL {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_LASTVERIFMAIL", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_LEGALENTITYNAME {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_LEGALENTITYNAME", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_MCC {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_MCC", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_MEAL_NOTICKET {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_MEAL_NOTICKET", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_MEALBREAKFASTCOUNT {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_MEALBREAKFASTCOUNT", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_MEALEVENINGCOUNT {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_MEALEVENINGCOUNT", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_MEALEXTERNALGUESTS {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_MEALEXTERNALGUESTS", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_MEALINTERNALGUESTS {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_MEALINTERNALGUESTS", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_MEALLUNCHCOUNT {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_MEALLUNCHCOUNT", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_MEALLUNCHCOUNT_INVITED {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_MEALLUNCHCOUNT_INVITED", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_MEALLUNCHCOUNT_PAID {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_MEALLUNCHCOUNT_PAID", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_MEALTIME {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_MEALTIME", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_MERCHANTCITY {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_MERCHANTCITY", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_MERCHANTCOUNTRY {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_MERCHANTCOUNTRY", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_MERCHANTNAME {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_MERCHANTNAME", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_MERCHANTPOSTALCODE {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_MERCHANTPOSTALCODE", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_MILEAGEDISTANCE {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_MILEAGEDISTANCE", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_MILEAGEDISTANCESINCELASTREFILL {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_MILEAGEDISTANCESINCELASTREFILL", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_MILEAGEISRETURNEDTOHOME {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_MILEAGEISRETURNEDTOHOME", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_MILEAGEISSTARTEDFROMHOME {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_MILEAGEISSTARTEDFROMHOME", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_MILEAGERATEIMPUTED {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_MILEAGERATEIMPUTED", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_MISSIONORDERNUMBER {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_MISSIONORDERNUMBER", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_OCCURENCEEXCEEDING {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_OCCURENCEEXCEEDING", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_ORIGINALAMOUNT {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_ORIGINALAMOUNT", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_ORIGINALAMOUNTSIGLE {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_ORIGINALAMOUNTSIGLE", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_PAYEMENTCOMPANYBANKNAME {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_PAYEMENTCOMPANYBANKNAME", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_PAYMENTMETHOD {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_PAYMENTMETHOD", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_PERDIEMDETAILS {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_PERDIEMDETAILS", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_PLAFONDEXCEEDING {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_PLAFONDEXCEEDING", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_PLAFONDISRAISED {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_PLAFONDISRAISED", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_PLANEARRIVAL {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_PLANEARRIVAL", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_PLANEARRIVALTIME {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_PLANEARRIVALTIME", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_PLANECOMPANY {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_PLANECOMPANY", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_PLANEDEPARTURE {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_PLANEDEPARTURE", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_PLANEDEPARTURETIME {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_PLANEDEPARTURETIME", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_PLANEFLIGHTNUMBER {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_PLANEFLIGHTNUMBER", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_PLURAL_EXPENSEAMOUNTINCOMPANYCURFORREPORTING {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_PLURAL_EXPENSEAMOUNTINCOMPANYCURFORREPORTING", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_PLURAL_EXPENSEHTAMOUNTINCOMPANYCURFORREPORTING {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_PLURAL_EXPENSEHTAMOUNTINCOMPANYCURFORREPORTING", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_PLURAL_EXPENSEREIMBURSABLEAMOUNTINCOMPANYCURFORREPORTING {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_PLURAL_EXPENSEREIMBURSABLEAMOUNTINCOMPANYCURFORREPORTING", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_PLURAL_EXPENSETAXTOTALINCOMPANYCURFORREPORTING {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_PLURAL_EXPENSETAXTOTALINCOMPANYCURFORREPORTING", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_PLURAL_EXPENSETOTALAMOUNTSPLITADVANCES {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_PLURAL_EXPENSETOTALAMOUNTSPLITADVANCES", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_PLURAL_EXPENSETOTALAMOUNTSPLITADVANCES_SUPPLIER_INVOICES {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_PLURAL_EXPENSETOTALAMOUNTSPLITADVANCES_SUPPLIER_INVOICES", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_PLURAL_HOTELTAXAMOUNTINCOMPANYCURFORREPORTING {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_PLURAL_HOTELTAXAMOUNTINCOMPANYCURFORREPORTING", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_PLURAL_HOTELTAXAMOUNTINCOMPANYCURRFORREPORTING {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_PLURAL_HOTELTAXAMOUNTINCOMPANYCURRFORREPORTING", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_RECEIVEDDATE {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_RECEIVEDDATE", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_RECOVERABLEVAT {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_RECOVERABLEVAT", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_REFUSALREASON {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_REFUSALREASON", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_RENTALCARARRIVAL {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_RENTALCARARRIVAL", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_RENTALCARARRIVALTIME {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_RENTALCARARRIVALTIME", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_RENTALCARBRAND {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_RENTALCARBRAND", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_RENTALCARCOMPANY {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_RENTALCARCOMPANY", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_RENTALCARDEPARTURE {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_RENTALCARDEPARTURE", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_RENTALCARDEPARTURETIME {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_RENTALCARDEPARTURETIME", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_RENTALCARMODEL {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_RENTALCARMODEL", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_RENTALCARVEHICULETYPE {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_RENTALCARVEHICULETYPE", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_REPORTAMOUNT {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_REPORTAMOUNT", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_REPORTAMOUNT_MISSIONORDERS {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_REPORTAMOUNT_MISSIONORDERS", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_REPORTAMOUNT_SUPPLIER_INVOICES {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_REPORTAMOUNT_SUPPLIER_INVOICES", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_REPORTAMOUNTREIMBURSABLE {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_REPORTAMOUNTREIMBURSABLE", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_REPORTAMOUNTREIMBURSABLE_MISSIONORDERS {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_REPORTAMOUNTREIMBURSABLE_MISSIONORDERS", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_REPORTAMOUNTREIMBURSABLEADVANCESDEDUCTED {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_REPORTAMOUNTREIMBURSABLEADVANCESDEDUCTED", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_REPORTAMOUNTREIMBURSABLEADVANCESDEDUCTED_MISSIONORDERS {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_REPORTAMOUNTREIMBURSABLEADVANCESDEDUCTED_MISSIONORDERS", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_REPORTCOUNT {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_REPORTCOUNT", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_REPORTCOUNT_SUPPLIER_INVOICES {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_REPORTCOUNT_SUPPLIER_INVOICES", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_REPORTCREATIONDATE {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_REPORTCREATIONDATE", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_REPORTCREATIONDATE_MISSIONORDERS {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_REPORTCREATIONDATE_MISSIONORDERS", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_REPORTCREATIONDATE_SUPPLIER_INVOICES {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_REPORTCREATIONDATE_SUPPLIER_INVOICES", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_REPORTNAME {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_REPORTNAME", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_REPORTNAME_MISSIONORDERS {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_REPORTNAME_MISSIONORDERS", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_REPORTNAME_SUPPLIER_INVOICES {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_REPORTNAME_SUPPLIER_INVOICES", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_REPORTNUMBER {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_REPORTNUMBER", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_REPORTNUMBER_MISSIONORDERS {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_REPORTNUMBER_MISSIONORDERS", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_REPORTNUMBER_SUPPLIER_INVOICES {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_REPORTNUMBER_SUPPLIER_INVOICES", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_REQUESTEDEXECUTIONDATE {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_REQUESTEDEXECUTIONDATE", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_RESERVEDAMOUNT {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_RESERVEDAMOUNT", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_RESERVEDAMOUNTSIGLE {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_RESERVEDAMOUNTSIGLE", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_REVERSECHARGEAMOUNT {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_REVERSECHARGEAMOUNT", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_REVERSECHARGECREDITACCOUNT {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_REVERSECHARGECREDITACCOUNT", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_REVERSECHARGEDEBITACCOUNT {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_REVERSECHARGEDEBITACCOUNT", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_REVERSECHARGERATE {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_REVERSECHARGERATE", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_SUPPLIERACCOUNTNUMBER {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_SUPPLIERACCOUNTNUMBER", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_SUPPLIERCODE {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_SUPPLIERCODE", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_SUPPLIERCOMPTEAUXILIAIRE {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_SUPPLIERCOMPTEAUXILIAIRE", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_SUPPLIERCOUNTERPARTACCOUNT {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_SUPPLIERCOUNTERPARTACCOUNT", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_SUPPLIERINVOICEDATE {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_SUPPLIERINVOICEDATE", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_SUPPLIERINVOICEDUEDATE {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_SUPPLIERINVOICEDUEDATE", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_SUPPLIERINVOICEPAYMENTDATE {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_SUPPLIERINVOICEPAYMENTDATE", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_SUPPLIERINVOICEPAYMENTMETHODTYPE {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_SUPPLIERINVOICEPAYMENTMETHODTYPE", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_SUPPLIERNAME {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_SUPPLIERNAME", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_SUPPLIERSWIFTORBIC {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_SUPPLIERSWIFTORBIC", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_TAXACCOUNT {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_TAXACCOUNT", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_TAXCODE {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_TAXCODE", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_TAXEAMOUNT1 {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_TAXEAMOUNT1", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_TAXEAMOUNT2 {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_TAXEAMOUNT2", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_TAXEAMOUNT3 {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_TAXEAMOUNT3", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_TAXERATE1 {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_TAXERATE1", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_TAXERATE2 {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_TAXERATE2", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_TAXERATE3 {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_TAXERATE3", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_TAXRATE {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_TAXRATE", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_TAXRECOVERAMOUNT {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_TAXRECOVERAMOUNT", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_TAXRECOVERAMOUNT_SUPPLIER_INVOICES {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_TAXRECOVERAMOUNT_SUPPLIER_INVOICES", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_TAXRECOVERAMOUNTINIMPUTDEVISE {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_TAXRECOVERAMOUNTINIMPUTDEVISE", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_TAXRECOVERRATE {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_TAXRECOVERRATE", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_TAXRECOVERREIMBURSABLEAMOUNT {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_TAXRECOVERREIMBURSABLEAMOUNT", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_TAXRECOVERREIMBURSABLEAMOUNT_SUPPLIER_INVOICES {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_TAXRECOVERREIMBURSABLEAMOUNT_SUPPLIER_INVOICES", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_TAXTOTALAMOUNTNOTFOREXPORT {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_TAXTOTALAMOUNTNOTFOREXPORT", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_TAXTOTALAMOUNTNOTFOREXPORT_SUPPLIER_INVOICES {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_TAXTOTALAMOUNTNOTFOREXPORT_SUPPLIER_INVOICES", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_TEXTCONSTANT {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_TEXTCONSTANT", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_TICKET_DEDUCTED_DAYOFF {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_TICKET_DEDUCTED_DAYOFF", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_TIMEPERIOD {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_TIMEPERIOD", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_TIMEQUANTITY {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_TIMEQUANTITY", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_TIMERATE {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_TIMERATE", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_TIPAMOUNTINCOMPANYCURFORREPORTING {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_TIPAMOUNTINCOMPANYCURFORREPORTING", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_TIPAMOUNTINCOMPANYCURFORREPORTINGWITHOUTCURRENCY {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_TIPAMOUNTINCOMPANYCURFORREPORTINGWITHOUTCURRENCY", resourceCulture);
            }
        }
        
        public static string EXPORT_ACC_VARIABLES_CODE_TRAINARRIVAL {
            get {
                return ResourceManager.GetString("EXPORT_ACC_VARIABLES_CODE_TRAINARRIVAL", resourceCulture);
            }
        }
    }
}
