using System;
using System.Windows;
using Sparkle.Demo.Model;
using Sparkle.Lib;
using Sparkle.UI;

namespace Sparkle.Example
{
    /// <summary>
    /// Shows one Employee of the demo model in a DataPanel. WPF needs Windows to run.
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static void Main()
        {
            Application application = new Application();

            // Width comes first: the panel's field widths are worked out from it when the
            // DataContext builds the form.
            DataPanel panel = new DataPanel { Width = 800 };
            panel.DataContext = new Employee
            {
                EmpId = "E001",
                FName = "Ann",
                LName = "Smith",
                DOJ = new Date(2020, 4, 1),
                DOB = new Date(1990, 6, 15),
                JobType = JobType.Permanent,
                Salary = 42000,
                Active = true,
                AddressDetails = new Address { Town = "Leeds" }
            };

            application.Run(new Window { Title = "Sparkle", Content = panel, SizeToContent = SizeToContent.WidthAndHeight });
        }
    }
}
