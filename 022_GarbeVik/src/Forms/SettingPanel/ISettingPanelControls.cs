/*
 * Settings panel contents: an always-send-protected checkbox and a checked list of email
 * addresses. Listen returns an observable of Unit signals, Height reports the panel's height for
 * layout, PopulateComponents fills the controls, and Save persists their state.
 */
using System;
using System.Reactive;
using System.Reactive.Linq;
using System.Windows.Forms;
using GarbeVik.Api;
using GarbeVik.Models;
using GarbeVik.Policies;
using GarbeVik.Settings;
using GarbeVik.Utils;

namespace GarbeVik
{
	namespace Forms.SettingPanel
	{
	    public interface ISettingPanelControls
	    {
	        CheckBox AlwaysSendProtectedCheckBox { get; set; }
	        CheckedListBox EmailsCheckedListBox { get; set; }

	        IObservable<Unit> Listen();
	        int Height();
	        void Save();
	        void PopulateComponents();
	    }
    }
}
