/*
 * Holds the front and back layouts of the card last flipped by a click, and whether that flip left
 * the front showing. The card adapter writes it after each click flip, then reads and clears it on
 * scroll. ResetValues restores null layouts and false.
 */
using AndroidX.ConstraintLayout.Widget;

namespace obsario.Mobile.Droid.Views.CardIssuing
{
    public class PreviousCardLayout
    {
        public ConstraintLayout FrontLayout { get; private set; }

        public ConstraintLayout BackLayout { get; private set; }

        public bool IsFrontShowing { get; private set; }

        public void SetCardLayoutValues(
            ConstraintLayout frontLayout,
            ConstraintLayout backLayout,
            bool isFrontShowing)
        {
            this.FrontLayout = frontLayout;
            this.BackLayout = backLayout;
            this.IsFrontShowing = isFrontShowing;
        }

        public void ResetValues()
        {
            this.FrontLayout = null;
            this.BackLayout = null;
            this.IsFrontShowing = false;
        }
    }
}
