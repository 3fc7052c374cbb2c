/*
 * Modal settings form. Its Save and Close buttons are exposed for wiring, and ShowDialog displays
 * the form and returns the DialogResult.
 */
using System.Windows.Forms;

namespace GarbeVik.Forms
{
	namespace SettingPanel
	{
	    public interface ISettingPanelForm
	    {
	        Button SaveButton { get; set; }
	        Button CloseButton { get; set; }

	        DialogResult ShowDialog();
	    }
    }
}
