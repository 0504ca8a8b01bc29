namespace obsario.Resources {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class obsarioApp {
        
        /// <summary>
        ///   Looks up a localized string similar to For voided reports, only report attribute changes (not linked to any receipt) are authorized..
        /// </summary>
        public static string EXPENSE_DISABLED_REPORT_SEARCH_HINT {
            get {
                // ResourceManager and resourceCulture are declared elsewhere in this partial
                // class. When resourceCulture is null, ResourceManager.GetString looks the key up
                // for the current UI culture. If the key is missing from that culture, it falls
                // back to parent cultures and then to the neutral resources. It returns null only
                // when no resource set holds the key, so callers that format or measure the text
                // must be ready for null.
                return ResourceManager.GetString("EXPENSE_DISABLED_REPORT_SEARCH_HINT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Modification of a receipt imported and validated from a submitted report is prohibited..
        /// </summary>
        public static string EXPENSE_DISABLED_SUBMITTED {
            get {
                // The key string must match the resource entry name exactly, because lookup is by
                // name. Renaming the property without the entry, or the reverse, makes this getter
                // return null rather than fail at compile time.
                return ResourceManager.GetString("EXPENSE_DISABLED_SUBMITTED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This expense comes from a report that is submitted. Its information can no longer being modified..
        /// </summary>
        public static string EXPENSE_DISABLED_SUBMITTED_ELEMENT {
            get {
                return ResourceManager.GetString("EXPENSE_DISABLED_SUBMITTED_ELEMENT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Distance is recalculated based on Gmaps Edi rule.
        /// </summary>
        public static string EXPENSE_DISTANCE_GMAPS_DIFFERENCE_ALERT {
            get {
                return ResourceManager.GetString("EXPENSE_DISTANCE_GMAPS_DIFFERENCE_ALERT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Distance is recalculated based on Gmaps Edi rule. 
        ///
        ///Previous: {0} ({1})
        ///Current: {2}.
        /// </summary>
        public static string EXPENSE_DISTANCE_GMAPS_DIFFERENCE_MESSAGE {
            // The text expects three composite-format arguments, used as {0} ({1}) for the
            // previous value and {2} for the current one. Passing fewer than three arguments to
            // string.Format throws FormatException. The line breaks between the sentences are part
            // of the resource value, so the caller must not add its own.
            get {
                return ResourceManager.GetString("EXPENSE_DISTANCE_GMAPS_DIFFERENCE_MESSAGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Distances from Gmaps Edi file are not modifiable. 
        ///
        ///&quot;{0}&quot; distance is from a favorite trip and is blocked. You can change it in Trips referential..
        /// </summary>
        public static string EXPENSE_DISTANCE_GMAPS_LOCKED_FAVTRIP_MESSAGE {
            // The single {0} is placed inside quotation marks in the text, so the argument should
            // be the bare name, without quotes of its own.
            get {
                return ResourceManager.GetString("EXPENSE_DISTANCE_GMAPS_LOCKED_FAVTRIP_MESSAGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Distances from Gmaps Edi file are not modifiable. 
        ///
        ///Distance from: &quot;{0}&quot; to &quot;{1}&quot; for &quot;{2}&quot; is stored by EDI and could not being changed..
        /// </summary>
        public static string EXPENSE_DISTANCE_GMAPS_LOCKED_MESSAGE {
            // Three arguments are expected: {0} is the start, {1} is the end and {2} is the third
            // quoted item. All three are already wrapped in quotation marks by the text.
            get {
                return ResourceManager.GetString("EXPENSE_DISTANCE_GMAPS_LOCKED_MESSAGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Distances from Gmaps Edi are not modifiable.
        /// </summary>
        public static string EXPENSE_DISTANCE_GMAPS_LOCKED_TITLE {
            get {
                return ResourceManager.GetString("EXPENSE_DISTANCE_GMAPS_LOCKED_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Distance calculated by Gmaps Edi could not be modified..
        /// </summary>
        public static string EXPENSE_DISTANCE_GMAPS_LOCKED_VALIDATION_MESSAGE {
            get {
                return ResourceManager.GetString("EXPENSE_DISTANCE_GMAPS_LOCKED_VALIDATION_MESSAGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Possible duplicated ticket was found for this date.
        /// </summary>
        public static string EXPENSE_DUPLICATION_FOUND {
            get {
                return ResourceManager.GetString("EXPENSE_DUPLICATION_FOUND", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Overhead to reimburse.
        /// </summary>
        public static string EXPENSE_EXCEEDING_OR_TO_REIMBURSE {
            get {
                return ResourceManager.GetString("EXPENSE_EXCEEDING_OR_TO_REIMBURSE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Flat Rate Applied.
        /// </summary>
        public static string EXPENSE_FLAT_RATE_APPLIED {
            get {
                return ResourceManager.GetString("EXPENSE_FLAT_RATE_APPLIED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Foreign.
        /// </summary>
        public static string EXPENSE_FOREIGN {
            get {
                return ResourceManager.GetString("EXPENSE_FOREIGN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Forfait qty :.
        /// </summary>
        public static string EXPENSE_FORFEIT_QTY {
            get {
                return ResourceManager.GetString("EXPENSE_FORFEIT_QTY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Amount saved in plafond.
        /// </summary>
        public static string EXPENSE_FUEL_INFO_1 {
            get {
                return ResourceManager.GetString("EXPENSE_FUEL_INFO_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Previously entered fuel.
        /// </summary>
        public static string EXPENSE_FUEL_INFO_2 {
            get {
                return ResourceManager.GetString("EXPENSE_FUEL_INFO_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid VAT amount. {0}.
        /// </summary>
        public static string EXPENSE_HOTEL_INVALID_TAXE_AMOUNT {
            get {
                // The text ends with {0}. Formatting it with no argument throws FormatException,
                // and showing it unformatted leaves the literal placeholder visible.
                // EXPENSE_INVALID_TAXE_AMOUNT is the variant without a placeholder.
                return ResourceManager.GetString("EXPENSE_HOTEL_INVALID_TAXE_AMOUNT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Incomplete x number 1 of 2.
        /// </summary>
        public static string EXPENSE_INCOMPLETE {
            get {
                return ResourceManager.GetString("EXPENSE_INCOMPLETE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The last change was rejected by {1} {0} on {2} at {3}..
        /// </summary>
        public static string EXPENSE_INFO_REJECT {
            get {
                // The placeholders appear out of order, {1} before {0}, so the arguments are laid
                // out by index and not by reading position. For example, Format(text, "A", "B", d,
                // t) reads "rejected by B A on d at t". Translations may reorder the placeholders
                // freely, provided they keep all four indices.
                return ResourceManager.GetString("EXPENSE_INFO_REJECT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Information.
        /// </summary>
        public static string EXPENSE_INFORMATION {
            get {
                // This property and EXPENSE_INFORMATIONS currently return the same English text
                // but are separate keys. A translation may give them different texts, so one
                // should not be swapped for the other.
                return ResourceManager.GetString("EXPENSE_INFORMATION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Information.
        /// </summary>
        public static string EXPENSE_INFORMATIONS {
            get {
                return ResourceManager.GetString("EXPENSE_INFORMATIONS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid VAT amount.
        /// </summary>
        public static string EXPENSE_INVALID_TAXE_AMOUNT {
            get {
                return ResourceManager.GetString("EXPENSE_INVALID_TAXE_AMOUNT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid VAT rate. The VAT amount does not match its computed value..
        /// </summary>
        public static string EXPENSE_INVALID_TAXE_RATE {
            get {
                return ResourceManager.GetString("EXPENSE_INVALID_TAXE_RATE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fees is too old.
        /// </summary>
        public static string EXPENSE_IS_TOO_OLD {
            get {
                return ResourceManager.GetString("EXPENSE_IS_TOO_OLD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Expense is too old for submission and it will become non-reimbursable before it reaches payment. Make it not-reimbursable?.
        /// </summary>
        public static string EXPENSE_IS_TOO_OLD_MAKE_NON_REIMBURSABLE {
            get {
                return ResourceManager.GetString("EXPENSE_IS_TOO_OLD_MAKE_NON_REIMBURSABLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Expense too old for submission.
        /// </summary>
        public static string EXPENSE_IS_TOO_OLD_MAKE_NON_REIMBURSABLE_TITLE {
            get {
                return ResourceManager.GetString("EXPENSE_IS_TOO_OLD_MAKE_NON_REIMBURSABLE_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Expense created. You can enter a new one..
        /// </summary>
        public static string EXPENSE_ITEM_CREATED {
            get {
                return ResourceManager.GetString("EXPENSE_ITEM_CREATED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Expense limit reached.
        /// </summary>
        public static string EXPENSE_LIMIT {
            get {
                return ResourceManager.GetString("EXPENSE_LIMIT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Expense limit exceeded!.
        /// </summary>
        public static string EXPENSE_LIMIT_OVERFLOW {
            get {
                return ResourceManager.GetString("EXPENSE_LIMIT_OVERFLOW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Link to transaction.
        /// </summary>
        public static string EXPENSE_LINK_TO_TRANSACTION {
            get {
                return ResourceManager.GetString("EXPENSE_LINK_TO_TRANSACTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Linked with a mission order.
        /// </summary>
        public static string EXPENSE_LINKED_TO_MISSION_ORDER {
            get {
                return ResourceManager.GetString("EXPENSE_LINKED_TO_MISSION_ORDER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The expense is counted from the amount preapproved on the mission.
        ///
        ///If you cancel the link, you may have to add this expense your self..
        /// </summary>
        public static string EXPENSE_LINKED_TO_MISSION_ORDER_CANCEL_INFO {
            get {
                // The blank line inside the text comes from the resource value itself.
                return ResourceManager.GetString("EXPENSE_LINKED_TO_MISSION_ORDER_CANCEL_INFO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to expense: {0}.
        /// </summary>
        public static string EXPENSE_LINKED_TO_MISSION_ORDER_EXPENSE {
            get {
                // {0} is the only argument.
                return ResourceManager.GetString("EXPENSE_LINKED_TO_MISSION_ORDER_EXPENSE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This expense is linked to the mission named &quot;{0}&quot;..
        /// </summary>
        public static string EXPENSE_LINKED_TO_MISSION_ORDER_LINE1 {
            get {
                // The {0} argument is shown between quotation marks supplied by the text.
                return ResourceManager.GetString("EXPENSE_LINKED_TO_MISSION_ORDER_LINE1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to You can only interact over allowance amount on this mission.
        /// </summary>
        public static string EXPENSE_LINKED_TO_MISSION_ORDER_LINE2 {
            get {
                return ResourceManager.GetString("EXPENSE_LINKED_TO_MISSION_ORDER_LINE2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cancel the mission order link to be able to delete it..
        /// </summary>
        public static string EXPENSE_LINKED_TO_MISSION_ORDER_LINE3 {
            get {
                return ResourceManager.GetString("EXPENSE_LINKED_TO_MISSION_ORDER_LINE3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Since this expense has requested to be consolidated, the pre approved amount will be added on submission..
        /// </summary>
        public static string EXPENSE_LINKED_TO_MISSION_ORDER_NEED_INSERT_INFO {
            get {
                return ResourceManager.GetString("EXPENSE_LINKED_TO_MISSION_ORDER_NEED_INSERT_INFO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Linked to bank transaction.
        /// </summary>
        public static string EXPENSE_LINKED_TRANSACTION {
            get {
                return ResourceManager.GetString("EXPENSE_LINKED_TRANSACTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This expense is linked to the bank transaction &quot;{0}&quot; :.
        /// </summary>
        public static string EXPENSE_LINKED_TRANSACTION_INFO1 {
            get {
                // The text ends with a colon, so it is meant to be followed by further content.
                // {0} is shown in quotes.
                return ResourceManager.GetString("EXPENSE_LINKED_TRANSACTION_INFO1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to You won&apos;t be able to make this expense not reimbursable until you cancel the link with this transaction.
        /// </summary>
        public static string EXPENSE_LINKED_TRANSACTION_INFO2 {
            get {
                return ResourceManager.GetString("EXPENSE_LINKED_TRANSACTION_INFO2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to link.
        /// </summary>
        public static string EXPENSE_LINKS {
            get {
                return ResourceManager.GetString("EXPENSE_LINKS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bankline.
        /// </summary>
        public static string EXPENSE_LIST_MODE_BANKLINK {
            get {
                return ResourceManager.GetString("EXPENSE_LIST_MODE_BANKLINK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Calendar.
        /// </summary>
        public static string EXPENSE_LIST_MODE_CALENDAR {
            get {
                return ResourceManager.GetString("EXPENSE_LIST_MODE_CALENDAR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Category.
        /// </summary>
        public static string EXPENSE_LIST_MODE_CATEG {
            get {
                return ResourceManager.GetString("EXPENSE_LIST_MODE_CATEG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to History.
        /// </summary>
        public static string EXPENSE_LIST_MODE_HISTORY {
            get {
                return ResourceManager.GetString("EXPENSE_LIST_MODE_HISTORY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to List.
        /// </summary>
        public static string EXPENSE_LIST_MODE_LIST {
            get {
                return ResourceManager.GetString("EXPENSE_LIST_MODE_LIST", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Predictive.
        /// </summary>
        public static string EXPENSE_LIST_MODE_PREDICTIVE {
            get {
                return ResourceManager.GetString("EXPENSE_LIST_MODE_PREDICTIVE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The expense is classified as perfect. It has not been considered abnormal based on the information from all users..
        /// </summary>
        public static string EXPENSE_LIST_PREDICTIVE_VERIFICATION_RANK_1_HINT {
            get {
                return ResourceManager.GetString("EXPENSE_LIST_PREDICTIVE_VERIFICATION_RANK_1_HINT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Perfect receipt.
        /// </summary>
        public static string EXPENSE_LIST_PREDICTIVE_VERIFICATION_RANK_1_TITLE {
            get {
                return ResourceManager.GetString("EXPENSE_LIST_PREDICTIVE_VERIFICATION_RANK_1_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The expense may be considered abnormal. Based on the information from all users..
        /// </summary>
        public static string EXPENSE_LIST_PREDICTIVE_VERIFICATION_RANK_2_HINT {
            get {
                return ResourceManager.GetString("EXPENSE_LIST_PREDICTIVE_VERIFICATION_RANK_2_HINT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Receipt to check.
        /// </summary>
        public static string EXPENSE_LIST_PREDICTIVE_VERIFICATION_RANK_2_TITLE {
            get {
                return ResourceManager.GetString("EXPENSE_LIST_PREDICTIVE_VERIFICATION_RANK_2_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The expense is classified as abnormal.  Based on the information from all users..
        /// </summary>
        public static string EXPENSE_LIST_PREDICTIVE_VERIFICATION_RANK_3_HINT {
            get {
                return ResourceManager.GetString("EXPENSE_LIST_PREDICTIVE_VERIFICATION_RANK_3_HINT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Abnormal receipt.
        /// </summary>
        public static string EXPENSE_LIST_PREDICTIVE_VERIFICATION_RANK_3_TITLE {
            get {
                return ResourceManager.GetString("EXPENSE_LIST_PREDICTIVE_VERIFICATION_RANK_3_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Warning.
        /// </summary>
        public static string EXPENSE_LIST_WARNING {
            get {
                return ResourceManager.GetString("EXPENSE_LIST_WARNING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Warning(s).
        /// </summary>
        public static string EXPENSE_LIST_WARNINGS {
            get {
                return ResourceManager.GetString("EXPENSE_LIST_WARNINGS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Main expense.
        /// </summary>
        public static string EXPENSE_MAIN_EXPENSE {
            get {
                return ResourceManager.GetString("EXPENSE_MAIN_EXPENSE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Added.
        /// </summary>
        public static string EXPENSE_MASS_IMPORT_ADDED {
            get {
                return ResourceManager.GetString("EXPENSE_MASS_IMPORT_ADDED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to File not found.
        /// </summary>
        public static string EXPENSE_MASS_IMPORT_FILE_FOUND {
            get {
                return ResourceManager.GetString("EXPENSE_MASS_IMPORT_FILE_FOUND", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Updated.
        /// </summary>
        public static string EXPENSE_MASS_IMPORT_UPDATED {
            get {
                return ResourceManager.GetString("EXPENSE_MASS_IMPORT_UPDATED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to maximum occ. {0}.
        /// </summary>
        public static string EXPENSE_MAX_OCC {
            get {
                // {0} is the only argument. The text does not define its number format, so the
                // caller controls how the value is formatted.
                return ResourceManager.GetString("EXPENSE_MAX_OCC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to maximum occurences reached.
        /// </summary>
        public static string EXPENSE_MAX_OCCURENCES_REACHED {
            get {
                return ResourceManager.GetString("EXPENSE_MAX_OCCURENCES_REACHED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Barem allowance {0}.
        /// </summary>
        public static string EXPENSE_MILEAGE_BAREM {
            get {
                // {0} is the single argument here and in the From and To variants below.
                return ResourceManager.GetString("EXPENSE_MILEAGE_BAREM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to From {0}.
        /// </summary>
        public static string EXPENSE_MILEAGE_BAREM_FROM {
            get {
                return ResourceManager.GetString("EXPENSE_MILEAGE_BAREM_FROM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to To {0}.
        /// </summary>
        public static string EXPENSE_MILEAGE_BAREM_TO {
            get {
                return ResourceManager.GetString("EXPENSE_MILEAGE_BAREM_TO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Deducted distance: {0} Km.
        /// </summary>
        public static string EXPENSE_MILEAGE_DEDUCTED_DISTANCE {
            get {
                // The unit "Km" is fixed in the text, so {0} must already be a distance in
                // kilometres.
                return ResourceManager.GetString("EXPENSE_MILEAGE_DEDUCTED_DISTANCE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Deducted distance.
        /// </summary>
        public static string EXPENSE_MILEAGE_DISTANCE_DEDUCTED {
            get {
                return ResourceManager.GetString("EXPENSE_MILEAGE_DISTANCE_DEDUCTED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Travelled distance.
        /// </summary>
        public static string EXPENSE_MILEAGE_DISTANCE_DONE {
            get {
                return ResourceManager.GetString("EXPENSE_MILEAGE_DISTANCE_DONE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Are you returning to your initial home?.
        /// </summary>
        public static string EXPENSE_MILEAGE_END_TO_HOME {
            get {
                return ResourceManager.GetString("EXPENSE_MILEAGE_END_TO_HOME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Distance computed from Google Maps..
        /// </summary>
        public static string EXPENSE_MILEAGE_GOOGLEMAPS_DISTANCE_CALCULATED {
            get {
                return ResourceManager.GetString("EXPENSE_MILEAGE_GOOGLEMAPS_DISTANCE_CALCULATED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to +MAPS.
        /// </summary>
        public static string EXPENSE_MILEAGE_MAPS_BUTTON {
            get {
                return ResourceManager.GetString("EXPENSE_MILEAGE_MAPS_BUTTON", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to GOOGLEMAPS.
        /// </summary>
        public static string EXPENSE_MILEAGE_MAPS_RECEIPT {
            get {
                return ResourceManager.GetString("EXPENSE_MILEAGE_MAPS_RECEIPT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Do you start from your initial home?.
        /// </summary>
        public static string EXPENSE_MILEAGE_START_FROM_HOME {
            get {
                return ResourceManager.GetString("EXPENSE_MILEAGE_START_FROM_HOME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Trip.
        /// </summary>
        public static string EXPENSE_MILEAGE_TRIP {
            get {
                return ResourceManager.GetString("EXPENSE_MILEAGE_TRIP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Missing link with a mission order.
        /// </summary>
        public static string EXPENSE_MISSING_LINK {
            get {
                return ResourceManager.GetString("EXPENSE_MISSING_LINK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The receipt cannot be linked to a mission order as it is already linked to another resource..
        /// </summary>
        public static string EXPENSE_MISSION_ORDER_MODAL_ALERT_ALREADY_LINKED {
            get {
                return ResourceManager.GetString("EXPENSE_MISSION_ORDER_MODAL_ALERT_ALREADY_LINKED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This receipt cannot be linked to a mission order as it is already linked to another resource..
        /// </summary>
        public static string EXPENSE_MISSION_ORDER_MODAL_ALERT_ALREADY_LINKED_DETAIL {
            get {
                return ResourceManager.GetString("EXPENSE_MISSION_ORDER_MODAL_ALERT_ALREADY_LINKED_DETAIL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The receipt linked and the mission order are not linked to the same type of expense category, the link cannot be recorded.
        ///
        ///(The type of expense category determines the verified, approved and reimbursed amounts of a mission order).
        /// </summary>
        public static string EXPENSE_MISSION_ORDER_MODAL_ALERT_CATEG_TYPE {
            get {
                return ResourceManager.GetString("EXPENSE_MISSION_ORDER_MODAL_ALERT_CATEG_TYPE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No mission order was found.
        /// </summary>
        public static string EXPENSE_MISSION_ORDER_MODAL_EMPTY {
            get {
                return ResourceManager.GetString("EXPENSE_MISSION_ORDER_MODAL_EMPTY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select a mission order to attach the expense.
        /// </summary>
        public static string EXPENSE_MISSION_ORDER_MODAL_TITLE_STEP_1 {
            get {
                return ResourceManager.GetString("EXPENSE_MISSION_ORDER_MODAL_TITLE_STEP_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to (Only mission orders that include {0} are listed).
        /// </summary>
        public static string EXPENSE_MISSION_ORDER_MODAL_TITLE_STEP_1_INFO {
            get {
                // {0} is inserted inside a parenthesised sentence.
                return ResourceManager.GetString("EXPENSE_MISSION_ORDER_MODAL_TITLE_STEP_1_INFO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select the expense type to declare.
        /// </summary>
        public static string EXPENSE_MISSION_ORDER_MODAL_TITLE_STEP_2 {
            get {
                return ResourceManager.GetString("EXPENSE_MISSION_ORDER_MODAL_TITLE_STEP_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please note that this %1 is not included in the %2, therefore the %1 reimbursable amount is 0.
        ///
        ///The %1 cannot be declared along with the %2..
        /// </summary>
        public static string EXPENSE_MISSION_ORDER_OUT_OF_RANGE {
            get {
                // This text uses %1 and %2 markers, not {n} placeholders. string.Format leaves
                // these markers unchanged, so the caller must replace each one itself. %1 occurs
                // three times and must be replaced everywhere.
                return ResourceManager.GetString("EXPENSE_MISSION_ORDER_OUT_OF_RANGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Expenses pre-approved by your travel management.
        /// </summary>
        public static string EXPENSE_MISSION_ORDER_PRE_APPROVED_EXPENSES_MODAL_INFO {
            get {
                return ResourceManager.GetString("EXPENSE_MISSION_ORDER_PRE_APPROVED_EXPENSES_MODAL_INFO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pre-approved expenses.
        /// </summary>
        public static string EXPENSE_MISSION_ORDER_PRE_APPROVED_EXPENSES_MODAL_TITLE {
            get {
                return ResourceManager.GetString("EXPENSE_MISSION_ORDER_PRE_APPROVED_EXPENSES_MODAL_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The modification of expenses is not authorized after the submission of a &quot;{0}&quot; report..
        /// </summary>
        public static string EXPENSE_MODIFICATION_NOT_ALLOWED_BY_REPORTTYPE {
            get {
                // {0} is quoted by the text. The _V2 key below has no placeholder.
                return ResourceManager.GetString("EXPENSE_MODIFICATION_NOT_ALLOWED_BY_REPORTTYPE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Not authorized to modify the expense after the report is submitted.
        /// </summary>
        public static string EXPENSE_MODIFICATION_NOT_ALLOWED_BY_REPORTTYPE_V2 {
            get {
                return ResourceManager.GetString("EXPENSE_MODIFICATION_NOT_ALLOWED_BY_REPORTTYPE_V2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Multiple.
        /// </summary>
        public static string EXPENSE_MULTIPLE {
            get {
                return ResourceManager.GetString("EXPENSE_MULTIPLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to New.
        /// </summary>
        public static string EXPENSE_NEW {
            get {
                return ResourceManager.GetString("EXPENSE_NEW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to New Interv.
        /// </summary>
        public static string EXPENSE_NEW_INTERV {
            get {
                return ResourceManager.GetString("EXPENSE_NEW_INTERV", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to New Km.
        /// </summary>
        public static string EXPENSE_NEW_KM {
            get {
                return ResourceManager.GetString("EXPENSE_NEW_KM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select at least one mission order to attach the expense.
        /// </summary>
        public static string EXPENSE_NOT_LINKED_MULTIPLE_MISSION_ORDER {
            get {
                return ResourceManager.GetString("EXPENSE_NOT_LINKED_MULTIPLE_MISSION_ORDER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Not linked with a mission order.
        /// </summary>
        public static string EXPENSE_NOT_LINKED_TO_MISSION_ORDER {
            get {
                return ResourceManager.GetString("EXPENSE_NOT_LINKED_TO_MISSION_ORDER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to * This field is required.
        /// </summary>
        public static string EXPENSE_NOT_LINKED_TO_MISSION_ORDER_REQUIRED_FIELD {
            get {
                return ResourceManager.GetString("EXPENSE_NOT_LINKED_TO_MISSION_ORDER_REQUIRED_FIELD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Not linked with a transaction.
        /// </summary>
        public static string EXPENSE_NOT_LINKED_TO_TRANSACTION {
            get {
                return ResourceManager.GetString("EXPENSE_NOT_LINKED_TO_TRANSACTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This expense is related to the transaction &quot;{0}&quot;.
        ///If you modify the amount, the link be removed..
        /// </summary>
        public static string EXPENSE_NOT_LINKED_TO_TRANSACTION_INFO1 {
            get {
                // {0} is quoted, and the line break before the second sentence belongs to the
                // resource value.
                return ResourceManager.GetString("EXPENSE_NOT_LINKED_TO_TRANSACTION_INFO1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This expense is related to the transaction &quot;{0}&quot;.
        ///If you delete the amount, link will be remove..
        /// </summary>
        public static string EXPENSE_NOT_LINKED_TO_TRANSACTION_INFO1_WITHOUT_AMOUNT {
            get {
                // This has the same single {0} as the INFO1 text, and it is used when the expense
                // has no amount.
                return ResourceManager.GetString("EXPENSE_NOT_LINKED_TO_TRANSACTION_INFO1_WITHOUT_AMOUNT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to If you modify this expense, the link with the transaction will be removed. 
        ///
        ///Furthermore, you will not be able to return the expense as not reimbursable..
        /// </summary>
        public static string EXPENSE_NOT_LINKED_TO_TRANSACTION_INFO2 {
            get {
                return ResourceManager.GetString("EXPENSE_NOT_LINKED_TO_TRANSACTION_INFO2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Expense not reimbursable.
        /// </summary>
        public static string EXPENSE_NOT_REIMBUSABLE {
            get {
                return ResourceManager.GetString("EXPENSE_NOT_REIMBUSABLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This expense is no longer counted by your company as a reimbursement. Its amount does not enter into the calculation of the total to be reimbursed. Do you confirm this modification?.
        /// </summary>
        public static string EXPENSE_NOT_REIMBUSABLE_INFO {
            get {
                return ResourceManager.GetString("EXPENSE_NOT_REIMBUSABLE_INFO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This trip was created from 4D Budget. Uncheck the &quot;reimbursable&quot; box won&apos;t change anything..
        /// </summary>
        public static string EXPENSE_NOT_REIMBUSABLE_INFO_BUDGET {
            get {
                return ResourceManager.GetString("EXPENSE_NOT_REIMBUSABLE_INFO_BUDGET", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Comment.
        /// </summary>
        public static string EXPENSE_NOTE {
            get {
                return ResourceManager.GetString("EXPENSE_NOTE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Paid by.
        /// </summary>
        public static string EXPENSE_PAID_BY {
            get {
                return ResourceManager.GetString("EXPENSE_PAID_BY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pending creation.
        /// </summary>
        public static string EXPENSE_PENDING_CREATE {
            get {
                return ResourceManager.GetString("EXPENSE_PENDING_CREATE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Could not create the expense for your report. Please revalidate your model or contact your company administrator..
        /// </summary>
        public static string EXPENSE_PENDING_CREATE_INFO {
            get {
                return ResourceManager.GetString("EXPENSE_PENDING_CREATE_INFO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Could not delete the expense from your report. Please contact your company administrator..
        /// </summary>
        public static string EXPENSE_PENDING_DELETE_INFO {
            get {
                return ResourceManager.GetString("EXPENSE_PENDING_DELETE_INFO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Meal detected: allowance reduced to {0}.
        /// </summary>
        public static string EXPENSE_PER_DIEM_MEAL_DETECTED {
            get {
                // {0} is the single argument, and it is formatted by the caller. The _ALERT
                // variant below takes the same argument.
                return ResourceManager.GetString("EXPENSE_PER_DIEM_MEAL_DETECTED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Meal detected on the same day: allowance reduced to {0}.
        /// </summary>
        public static string EXPENSE_PER_DIEM_MEAL_DETECTED_ALERT {
            get {
                return ResourceManager.GetString("EXPENSE_PER_DIEM_MEAL_DETECTED_ALERT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Allowance expense.
        /// </summary>
        public static string EXPENSE_PERDIEM_EDIT {
            get {
                return ResourceManager.GetString("EXPENSE_PERDIEM_EDIT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Limit was raised on {0}.
        /// </summary>
        public static string EXPENSE_PLAFOND_IS_RAISED_DATE {
            get {
                // {0} carries the date. The text does not fix its format, so the culture used to
                // format the value decides how it appears.
                return ResourceManager.GetString("EXPENSE_PLAFOND_IS_RAISED_DATE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Expense limit raised.
        /// </summary>
        public static string EXPENSE_PLAFOND_RAISED {
            get {
                return ResourceManager.GetString("EXPENSE_PLAFOND_RAISED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Limit raised.
        /// </summary>
        public static string EXPENSE_PLAFOND_RAISED_SHORT {
            get {
                return ResourceManager.GetString("EXPENSE_PLAFOND_RAISED_SHORT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OBSARIO_PLURAL.
        /// </summary>
        public static string EXPENSE_PLURAL {
            get {
                // The value returned is the literal placeholder-like token shown in the summary.
                // It has no {n} argument, so it can be used without formatting.
                return ResourceManager.GetString("EXPENSE_PLURAL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to You want to raise the limit:.
        /// </summary>
        public static string EXPENSE_RAISE_LIMIT {
            get {
                return ResourceManager.GetString("EXPENSE_RAISE_LIMIT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Calculated overmealage.
        /// </summary>
        public static string EXPENSE_RAISE_REIMBURSABLE_CALCULATED {
            get {
                return ResourceManager.GetString("EXPENSE_RAISE_REIMBURSABLE_CALCULATED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Effective overmealage.
        /// </summary>
        public static string EXPENSE_RAISE_REIMBURSABLE_EFFECTIVE {
            get {
                return ResourceManager.GetString("EXPENSE_RAISE_REIMBURSABLE_EFFECTIVE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Raised amount.
        /// </summary>
        public static string EXPENSE_RAISE_USER_AMOUNT {
            get {
                return ResourceManager.GetString("EXPENSE_RAISE_USER_AMOUNT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Rebillable.
        /// </summary>
        public static string EXPENSE_REBILLABLE {
            get {
                return ResourceManager.GetString("EXPENSE_REBILLABLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to AN.
        /// </summary>
        public static string EXPENSE_REBILLABLE_LIST {
            get {
                return ResourceManager.GetString("EXPENSE_REBILLABLE_LIST", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to View receipt with Receipt Manager.
        /// </summary>
        public static string EXPENSE_RECEIPT_CONNECTOR_HINT {
            get {
                return ResourceManager.GetString("EXPENSE_RECEIPT_CONNECTOR_HINT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} receipt(s).
        /// </summary>
        public static string EXPENSE_RECEIPT_COUNT {
            get {
                // {0} is the count. The text writes "receipt(s)" and so needs no plural selection
                // for 0, 1 or more.
                return ResourceManager.GetString("EXPENSE_RECEIPT_COUNT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Delete receipt image?.
        /// </summary>
        public static string EXPENSE_RECEIPT_DELETE_MESSAGE {
            get {
                return ResourceManager.GetString("EXPENSE_RECEIPT_DELETE_MESSAGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No receipts.
        /// </summary>
        public static string EXPENSE_RECEIPT_NONE {
            get {
                return ResourceManager.GetString("EXPENSE_RECEIPT_NONE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Receipt images are not available..
        /// </summary>
        public static string EXPENSE_RECEIPT_NOT_AVAILABLE {
            get {
                return ResourceManager.GetString("EXPENSE_RECEIPT_NOT_AVAILABLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Analytic Axe.
        /// </summary>
        public static string EXPENSE_RECEIPTS_AXE_ANALYTIQUE {
            get {
                return ResourceManager.GetString("EXPENSE_RECEIPTS_AXE_ANALYTIQUE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Amount (Company).
        /// </summary>
        public static string EXPENSE_RECEIPTS_COMPANY_AMOUNT {
            get {
                return ResourceManager.GetString("EXPENSE_RECEIPTS_COMPANY_AMOUNT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Curr. expense.
        /// </summary>
        public static string EXPENSE_RECEIPTS_CURRENCY_EXPENSE {
            get {
                return ResourceManager.GetString("EXPENSE_RECEIPTS_CURRENCY_EXPENSE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Values already match with current OBSARIO&apos;s data.
        /// </summary>
        public static string EXPENSE_RECEIPTS_DATA_MATCH_CURRENT_VALUES {
            get {
                return ResourceManager.GetString("EXPENSE_RECEIPTS_DATA_MATCH_CURRENT_VALUES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Expense data columns.
        /// </summary>
        public static string EXPENSE_RECEIPTS_DATA_MATCH_EXTERNAL_COLUMNS_TITLE {
            get {
                return ResourceManager.GetString("EXPENSE_RECEIPTS_DATA_MATCH_EXTERNAL_COLUMNS_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OBSARIO Expense data.
        /// </summary>
        public static string EXPENSE_RECEIPTS_DATA_MATCH_OBSARIO_COLUMNS_TITLE {
            get {
                return ResourceManager.GetString("EXPENSE_RECEIPTS_DATA_MATCH_OBSARIO_COLUMNS_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to New Axe to c
        ///reate :
        ///.
        /// </summary>
        public static string EXPENSE_RECEIPTS_DATA_MATCH_NEW_AXE {
            get {
                // This value contains embedded line breaks, including one inside a word. A
                // single-line label will display them as they are stored.
                return ResourceManager.GetString("EXPENSE_RECEIPTS_DATA_MATCH_NEW_AXE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to New column to create :.
        /// </summary>
        public static string EXPENSE_RECEIPTS_DATA_MATCH_NEW_COLUMN {
            get {
                return ResourceManager.GetString("EXPENSE_RECEIPTS_DATA_MATCH_NEW_COLUMN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Other :.
        /// </summary>
        public static string EXPENSE_RECEIPTS_DATA_MATCH_OTHER_VALUE {
            get {
                return ResourceManager.GetString("EXPENSE_RECEIPTS_DATA_MATCH_OTHER_VALUE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This field is mandatory.
        /// </summary>
        public static string EXPENSE_RECEIPTS_DATA_MATCH_REQUIRED_VALIDATION {
            get {
                return ResourceManager.GetString("EXPENSE_RECEIPTS_DATA_MATCH_REQUIRED_VALIDATION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please confirm the match between your data and OBSARIO data.
        /// </summary>
        public static string EXPENSE_RECEIPTS_DATA_MATCH_TITLE {
            get {
                return ResourceManager.GetString("EXPENSE_RECEIPTS_DATA_MATCH_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unique ID.
        /// </summary>
        public static string EXPENSE_RECEIPTS_EXPENSE_UNIQUE_ID {
            get {
                return ResourceManager.GetString("EXPENSE_RECEIPTS_EXPENSE_UNIQUE_ID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Header lines to ignore:.
        /// </summary>
        public static string EXPENSE_RECEIPTS_IMPORT_COLUMN_HEADER_LINES {
            get {
                return ResourceManager.GetString("EXPENSE_RECEIPTS_IMPORT_COLUMN_HEADER_LINES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The first row of data will be taken into account for the import.
        ///Example: if your file has a header line on the first line, in this box, enter 1. The import of the 
        ///expenses will then start at line 2..
        /// </summary>
        public static string EXPENSE_RECEIPTS_IMPORT_COLUMN_HEADER_LINES_HINT {
            get {
                // The example in the text ties the entered number to the first imported line:
                // entering 1 starts the import at line 2, so n header lines give a start at line n
                // + 1.
                return ResourceManager.GetString("EXPENSE_RECEIPTS_IMPORT_COLUMN_HEADER_LINES_HINT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Manage updated expense.
        /// </summary>
        public static string EXPENSE_RECEIPTS_IMPORT_HANDLE_UPDATE {
            get {
                return ResourceManager.GetString("EXPENSE_RECEIPTS_IMPORT_HANDLE_UPDATE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to If an expense is already referenced in OBSARIO, allow it to be updated from the file.
        ///Otherwise a new receipt will be created..
        /// </summary>
        public static string EXPENSE_RECEIPTS_IMPORT_HANDLE_UPDATE_HINT {
            get {
                return ResourceManager.GetString("EXPENSE_RECEIPTS_IMPORT_HANDLE_UPDATE_HINT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Associate the file with a registrant:.
        /// </summary>
        public static string EXPENSE_RECEIPTS_IMPORT_IDENTIFY_REGISTRANT {
            get {
                return ResourceManager.GetString("EXPENSE_RECEIPTS_IMPORT_IDENTIFY_REGISTRANT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to In the absence of this option, the registrant is directly identified via the file..
        /// </summary>
        public static string EXPENSE_RECEIPTS_IMPORT_IDENTIFY_REGISTRANT_HINT {
            get {
                return ResourceManager.GetString("EXPENSE_RECEIPTS_IMPORT_IDENTIFY_REGISTRANT_HINT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Import negative expense values.
        /// </summary>
        public static string EXPENSE_RECEIPTS_MANAGE_NEGATIVE_EXPENSES {
            get {
                return ResourceManager.GetString("EXPENSE_RECEIPTS_MANAGE_NEGATIVE_EXPENSES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to To exempt refund lines of any amount.
        ///Deactivate this option by default.
        ///This option allows you to ignore negative amount lines that may appear in the file of non-reimbursables, @Rule@ .Added in version 7.8.6.0)).
        /// </summary>
        public static string EXPENSE_RECEIPTS_MANAGE_NEGATIVE_EXPENSES_HINT {
            get {
                // This value contains the literal token @Rule@ and no {n} placeholder. Any
                // substitution of that token is up to the caller.
                return ResourceManager.GetString("EXPENSE_RECEIPTS_MANAGE_NEGATIVE_EXPENSES_HINT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Negativeexpenses indicator.
        /// </summary>
        public static string EXPENSE_RECEIPTS_NEGATIVE_EXPENSES_INDICATOR {
            get {
                return ResourceManager.GetString("EXPENSE_RECEIPTS_NEGATIVE_EXPENSES_INDICATOR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enter a value and a descriptive label to add an additional column to the expense table .
        ///The label will be used as the column header..
        /// </summary>
        public static string EXPENSE_RECEIPTS_NEGATIVE_EXPENSES_INDICATOR_HINT {
            get {
                // The text spans two lines, and the break between them is part of the value.
                return ResourceManager.GetString("EXPENSE_RECEIPTS_NEGATIVE_EXPENSES_INDICATOR_HINT", resourceCulture);
            }
        }
    }
}
