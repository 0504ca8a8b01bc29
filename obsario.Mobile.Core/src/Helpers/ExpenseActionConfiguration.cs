/*
 * Carries the expense id, a flag and the callbacks for the actions offered on one expense, filled
 * in through a fluent Builder. The constructor and setters are private, so only the nested Builder
 * can create and set a configuration. Each With method sets one property and returns the same
 * builder, so calls chain.
 */
using System;

namespace obsario.Mobile.Core.Helpers
{
    public class ExpenseActionConfiguration
    {
        /// <summary>
        /// Properties the builder never sets keep their defaults: ExpenseId 0, ShowValidate false,
        /// and null for ReportMasterType and for every callback, so a callback left out is null
        /// when read.
        /// </summary>
        public long ExpenseId { get; private set; }
        public bool ShowValidate { get; private set; }

        public Action DeleteCallback { get; private set; }
        public Action CloneCallback { get; private set; }


        public Action CategChangeCallback { get; private set; }
        public Action ReportChangeCallback { get; private set; }
        public string ReportMasterType { get; private set; }


        public Action ValidateCallback { get; private set; }
        public Action EditExchangeRateCallback { get; private set; }
        public Action EditPerDiemCallback { get; private set; }
        public Action LinkTransaction { get; private set; }

        private ExpenseActionConfiguration()
        {
        }

        public class Builder
        {
            private readonly ExpenseActionConfiguration _configuration;

            public Builder()
            {
                // One configuration is created per builder, and every With call writes into it.
                _configuration = new ExpenseActionConfiguration();
            }

            public Builder WithExpenseId(long expenseId)
            {
                _configuration.ExpenseId = expenseId;
                return this;
            }

            public Builder WithShowValidate(bool showValidate)
            {
                _configuration.ShowValidate = showValidate;
                return this;
            }

            public Builder WithDeleteCallback(Action deleteCallback)
            {
                _configuration.DeleteCallback = deleteCallback;
                return this;
            }

            public Builder WithCloneCallback(Action cloneCallback)
            {
                _configuration.CloneCallback = cloneCallback;
                return this;
            }

            public Builder WithCategChangeCallback(Action categChangeCallback)
            {
                _configuration.CategChangeCallback = categChangeCallback;
                return this;
            }

            public Builder WithReportChangeCallback(Action reportChangeCallback)
            {
                _configuration.ReportChangeCallback = reportChangeCallback;
                return this;
            }
            /// <summary>
            /// Unlike the other With members this stores a string, not a callback, and keeps it as
            /// given, including null.
            /// </summary>
            public Builder WithReportMasterType(string reportMasterType)
            {
                _configuration.ReportMasterType = reportMasterType;
                return this;
            }

            public Builder WithValidateCallback(Action validateCallback)
            {
                _configuration.ValidateCallback = validateCallback;
                return this;
            }

            public Builder WithEditExchangeRateCallback(Action editExchangeRateCallback)
            {
                _configuration.EditExchangeRateCallback = editExchangeRateCallback;
                return this;
            }

            public Builder WithEditPerDiemCallback(Action editPerDiemCallback)
            {
                _configuration.EditPerDiemCallback = editPerDiemCallback;
                return this;
            }

            public Builder WithLinkTransaction(Action linkTransaction)
            {
                _configuration.LinkTransaction = linkTransaction;
                return this;
            }

            /// <summary>
            /// Returns the builder's own instance rather than a copy, so With calls made after
            /// Build change the configuration already handed out, and calling Build twice gives the
            /// same object.
            /// </summary>
            public ExpenseActionConfiguration Build()
            {
                return this._configuration;
            }
        }
    }
}
