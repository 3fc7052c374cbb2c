/*
 * Parameterless handler with the same signature as IRegEvents.OnLivePulse.
 */
namespace TelbeTro
{
    public delegate void FireEventLivePulseDel();
}
