/*
 * Runs the WPF application with one window, titled Clubs, whose content is a new Page.
 */
using System;
using System.Windows;

namespace Ticket226810_CustomFilterRow
{
    public class App : Application
    {
        [STAThread]
        public static void Main()
        {
            new App().Run(new Window { Title = "Clubs", Content = new Page() });
        }
    }
}
