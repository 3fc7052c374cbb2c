/*
 * Chooses the event handler class from the runtime type of the host application object: Word, then
 * Excel, then PowerPoint. Any other host yields null.
 */
using Microsoft.Office.Interop.Excel;
using Microsoft.Office.Interop.PowerPoint;
using Microsoft.Office.Interop.Word;
using System.ComponentModel;

namespace OfficePlugin
{
	using AddinExpress.MSO;
	
	internal class AppEventHandlerFactory
	{
		private AppEventHandlerFactory() { }

		public static AbstractAppEventHandler Create(ADXAddinModule addin, object application, IContainer container)
		{
			if (application is Microsoft.Office.Interop.Word.Application)
			{
				return new WordAppEventHandler(addin, application, container);
			}

			if (application is Microsoft.Office.Interop.Excel.Application)
			{
				return new ExcelAppEventHandler(addin, application, container);
			}

			if (application is Microsoft.Office.Interop.PowerPoint.Application)
			{
				return new PowerPointAppEventHandler(addin, application, container);
			}

			return null;
		}
	}
}
