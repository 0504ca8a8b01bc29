/*
 * Describes which archiving module applies to an account in a given country, as a sync entity tied
 * to an account and a country by integer IDs and keyed by its own ID.
 */
namespace obsario.Model
{
    using obsario.Attributes;
    using System;
    using System.Collections.Generic;

    [SyncEntity]
    [SyncInitialCondition("AccountID = {AccountID}")]
    public class AccountCountryArchivingModuleModel : obsarioModel
    {
        [SyncEntityField]
        [SyncEntityReference(typeof(AccountModel))]
        public int AccountID { get; set; }

        [SyncEntityField]
        public string ArchivingModule { get; set; }

        [SyncEntityField]
        [SyncEntityReference(typeof(CountryModel))]
        public int CountryID { get; set; }

        /// <summary>
        /// Carries no SyncEntityField mark, unlike the other properties here, so it holds only what
        /// code assigns and stays null until then.
        /// </summary>
        public List<int> ConcernedCompanies { get; set; }

        [SyncEntityField]
        public DateTime? CreationDate { get; set; }

        [SyncEntityField]
        [SyncEntityIdentifier]
        public int ID { get; set; }
    }
}
