/*
 * Generic base for screens that receive a navigation parameter of type TParam. MvvmCross passes
 * the parameter to Prepare before Initialize runs. Initialize substitutes a default-constructed
 * TParam when none arrived. The parameter is written to the saved-state bundle as JSON under the
 * key "Param" and read back from it, so a recreated view gets it back.
 */
using ZendaNoFramework;
using obsario.Mobile.Core.Helpers;
using obsario.Mobile.Core.Services;
using obsario.Mobile.Core.Shell;
using obsario.Mobile.Core.ViewModels.Advance;
using obsario.Mobile.Core.ViewModels.Common;
using obsario.Mobile.Core.ViewModels.Expense;
using obsario.Mobile.Core.ViewModels.Main;
using obsario.Mobile.Core.ViewModels.Mission;
using obsario.Mobile.Core.ViewModels.Referentiels;
using obsario.Mobile.Core.ViewModels.Validation;
using obsario.Mobile.Provider.JOB;
using obsario.Services;
using telveTor.MvvmCross;
using MvvmCross.ViewModels;
using Newtonsoft.Json;
using System.Threading.Tasks;

namespace obsario.Mobile.Core.ViewModels
{
    public abstract class BaseViewModel<TParam> : BaseViewModel, IMvxViewModel<TParam> where TParam : new()
    {
        protected TParam Param { get; set; }

        public void Prepare(TParam parameter)
        {
            this.Param = parameter;
        }

        public override Task Initialize()
        {
            // Reference-type parameters are null when navigation passes none, and a fresh TParam
            // keeps derived StartSafeAsync code from dereferencing null. For a value-type TParam
            // this test is never true.
            if (this.Param == null)
                this.Param = new TParam();
            
            // The base Initialize runs StartSafeAsync, so the default is put in place before any
            // subclass start-up code reads Param.
            return base.Initialize();
        }

        protected override void ReloadFromBundle(IMvxBundle state)
        {
            base.ReloadFromBundle(state);
            string jsonParam = state.Data["Param"];
            // This reads back the JSON written by SaveStateToBundle under the same "Param" key,
            // after the base class has restored its own state.
            this.Param = JsonConvert.DeserializeObject<TParam>(jsonParam);
        }

        protected override void SaveStateToBundle(IMvxBundle bundle)
        {
            base.SaveStateToBundle(bundle);
            bundle.Data["Param"] = JsonConvert.SerializeObject(this.Param);
        }
    }
}
