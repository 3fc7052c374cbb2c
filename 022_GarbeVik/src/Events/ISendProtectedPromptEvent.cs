/*
 * Prompt takes one UIMailEvent and answers asynchronously with a UIMailEvent, so the prompt's
 * outcome sits inside an observable pipeline.
 */
using System;
using System.Windows;
using GarbeVik.Forms.SendProtectedPrompt;
using GarbeVik.Models;
using GarbeVik.Settings;

namespace GarbeVik.Events
{
    public interface ISendProtectedPromptEvent
    {
        IObservable<UIMailEvent> Prompt(UIMailEvent mailItem);
    }
}
