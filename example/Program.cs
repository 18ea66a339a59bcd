using System;
using System.Diagnostics;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using StartPage;

namespace StartPageExample
{
	/// <summary>
	/// A host of the start page: a window showing a ucStartPage, with the files given on the
	/// command line added to its recent list. Runs on Windows only.
	/// </summary>
	public static class Program
	{
		[STAThread]
		public static void Main()
		{
			Application lApplication = new Application();
			// The page is made once the application runs, so that its video load returns to the
			// UI thread.
			lApplication.Startup += (aSender, aArgs) =>
			{
				ucStartPage lPage = new ucStartPage();
				lPage.Recent.OnOpen = aUoI =>
				{
					if (!File.Exists(aUoI.Path))
					{
						return false;
					}
					Process.Start(aUoI.Path);
					return true;
				};

				// A MenuItem without a Header shows its command's Text.
				lPage.ContextMenu = new ContextMenu();
				foreach (RoutedCommand lCommand in new RoutedCommand[] { lPage.Recent.Open, lPage.Recent.Delete, lPage.Recent.DeleteAll })
				{
					lPage.ContextMenu.Items.Add(new MenuItem() { Command = lCommand });
				}

				Window lWindow = new Window() { Content = lPage };
				// The page's Loaded handler clears the list and reads the saved one, so the
				// arguments are added after it.
				lWindow.ContentRendered += (aWindow, aEventArgs) =>
				{
					foreach (string lArgument in aArgs.Args)
					{
						lPage.Recent.Add(Path.GetFullPath(lArgument), Path.GetFileName(lArgument));
					}
				};
				lWindow.Show();
			};
			lApplication.Run();
		}
	}
}
