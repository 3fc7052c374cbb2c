/*
 * Declares a callback signature carrying a sender and a progress message text.
 */
namespace MelvaLia.Model
{
    public delegate void ProgressChangedEventHandler(object sender, string msg);
}
