/*
 * Binds a Microcharts Chart to a ChartView: each bound value is cast to Chart and assigned to the
 * view's Chart, replacing the one it showed.
 */
using MvvmCross.Platforms.Android.Binding.Target;
using Microcharts.Droid;

namespace obsario.Mobile.Droid.Bindings
{
	public class ChartBinding : MvxAndroidTargetBinding
	{
		private readonly ChartView chartText;

		public ChartBinding(ChartView target) : base(target)
		{
			chartText = target;
		}

		public override System.Type TargetValueType => typeof(Microcharts.Chart);

        public override void SetValue(object value)
        {
			// A value of any other type makes the cast throw, while null passes the cast and is
			// assigned as is.
			chartText.Chart = (Microcharts.Chart) value;
        }

		protected override void SetValueImpl(object target, object value)
		{
			SetValue(value);
		}
	}
}
