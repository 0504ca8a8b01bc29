/*
 * Contract for SmartScan excluded terms: listed per company, saved with the model returned,
 * deleted by term id.
 */
using System.Collections.Generic;
using obsario.Model;
namespace obsario.Provider
{
    public interface ISmartScanExcludedTermProvider
    {
        SmartScanExcludedTermModel Save(SmartScanExcludedTermModel model);
        List<SmartScanExcludedTermModel> GetList(int companyID);
        void Delete(int termID);
    }
}
