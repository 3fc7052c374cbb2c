/*
 * A click-to-toggle expand/collapse button. Each click on the control, its label or its arrow
 * picture flips the state between ClickForMore and ClickForLess, swaps the arrow image to match,
 * and raises StateChanged with the new state.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DalmeDex.UI.Controls
{
    public partial class MoreLessButton : UserControl
    {
        public delegate void StateChangedEventHandler(MLButtonState newState);

        public event StateChangedEventHandler StateChanged;

        public enum MLButtonState
        {
            ClickForMore,
            ClickForLess
        }

        /// <summary>
        /// Starts as ClickForMore, the enum's default value, which matches the expand arrow the
        /// designer loads.
        /// </summary>
        private MLButtonState currentState;
        

        public MoreLessButton()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The state flips before the event is raised, so handlers receive the state just entered;
        /// the first click reports ClickForLess.
        /// </summary>
        private void MoreLessButton_Click(object sender, EventArgs e)
        {
            if (currentState == MLButtonState.ClickForMore)
            {
                currentState = MLButtonState.ClickForLess;
                picArrow.Image = Properties.Resources.collapse_arrow;
            }
            else if (currentState == MLButtonState.ClickForLess)
            {
                currentState = MLButtonState.ClickForMore;
                picArrow.Image = Properties.Resources.expand_arrow;
            }

            // Raise the event that the state has changed so that outside world can notice that
            OnStateChanged(currentState);
        }

        protected virtual void OnStateChanged(MLButtonState newState)
        {
            if (StateChanged != null)
            {
                StateChanged(newState);
            }
        }

        /// <summary>
        /// A click on a child control does not raise the UserControl's own Click, so the label and
        /// picture forward to the shared handler.
        /// </summary>
        private void lblText_Click(object sender, EventArgs e)
        {
            MoreLessButton_Click(sender, e);
        }

        private void picArrow_Click(object sender, EventArgs e)
        {
            MoreLessButton_Click(sender, e);
        }
    }
}
