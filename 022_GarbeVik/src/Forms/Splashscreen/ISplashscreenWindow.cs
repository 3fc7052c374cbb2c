/*
 * Single entry point that displays the splash screen.
 */
namespace GarbeVik.Forms
{
	namespace Splashscreen
	{
	    public interface ISplashscreenWindow
	    {
	        void ShowSplashscreen();
	    }
    }
}
