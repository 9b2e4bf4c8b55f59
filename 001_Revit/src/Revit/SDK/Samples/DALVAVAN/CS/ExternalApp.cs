/*
 * Revit external application entry point. OnStartup stores the controlling application, passes
 * itself to ApplicationOptions.Initialize and then tries to bind handlers to a Revit command.
 * CreateCommandControl looks up a command id and, only when the lookup returns non-null, attaches
 * CanExecute, which always allows the command, and Executed, whose body is empty. The
 * UIControlledApplication property exposes the stored application and returns null before
 * OnStartup has run. PIC_GLB and PIC_FORM01 are static holders for a UIApplication and a WinForms
 * form that any code in the assembly can read or replace.
 */
using System;
using System.Windows.Interop;
using System.Windows.Media.Imaging;
using System.Windows.Media.Animation;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Events;
using System.Windows.Forms;



namespace Revit.SDK.Samples.DALVAVAN.CS
{
    public class ExternalApp : IExternalApplication
    {
        private UIControlledApplication m_uiapp;
        /// <summary>
        /// Location of the loaded add-in assembly, computed once when the type is first used.
        /// </summary>
        private static string assemblyPath = typeof(ExternalApp).Assembly.Location;

        private void CreateCommandControl(UIControlledApplication application)
        {
            // A null result means no command matched; nothing is bound and startup still succeeds.
            RevitCommandId commandId = RevitCommandId.LookupCommandId("");
            if (commandId == null)
            {
                return;
            }

            // The binding routes that command's Executed and CanExecute notifications to the two
            // handlers below for the rest of the session.
            AddInCommandBinding addInCommandBinding = application.CreateAddInCommandBinding(commandId);
            addInCommandBinding.Executed += new EventHandler<Autodesk.Revit.UI.Events.ExecutedEventArgs>(AddInCommandBinding_Executed);
            addInCommandBinding.CanExecute += new EventHandler<Autodesk.Revit.UI.Events.CanExecuteEventArgs>(AddInCommandBinding_CanExecute);
        }


        /// <summary>
        /// Converts a GDI+ bitmap to a WPF BitmapSource through the HBITMAP it produces;
        /// Int32Rect.Empty takes the whole image rather than a cropped region.
        /// </summary>
        private BitmapSource GetEmbeddedImage(System.Drawing.Bitmap img)
        {
       
            BitmapSource bs = Imaging.CreateBitmapSourceFromHBitmap(img.GetHbitmap(),
                IntPtr.Zero,
                System.Windows.Int32Rect.Empty,
                BitmapSizeOptions.FromEmptyOptions());

            return bs;
        }
        /// <summary>
        /// Implements the OnShutdown event handler
        /// </summary>
        /// <param name="application">Controlled application to be shutdown</param>
        /// <returns>Return the status of the external application. Success is completed</returns>
        public Result OnShutdown(UIControlledApplication application)
        {
            return Result.Succeeded;
        }

        /// <summary>
        /// Implements the OnStartup event handler
        /// </summary>
        /// <param name="application">Controlled application to be loaded</param>
        /// <returns>Return the status of the external application. Success is completed</returns>
        public Result OnStartup(UIControlledApplication application)
        {
            // Assigned first, so the property already returns this application by the time
            // Initialize receives this object.
            m_uiapp = application;

            ApplicationOptions.Initialize(this);
            CreateCommandControl(application);


            return Result.Succeeded;
        }

        public UIControlledApplication UIControlledApplication
        {
            get { return m_uiapp; }
        }

        //canExecute event
        void AddInCommandBinding_CanExecute(object sender, Autodesk.Revit.UI.Events.CanExecuteEventArgs e)
        {
            // Reports the bound command as available in every context.
            e.CanExecute = true;
        }

        //executed event
        void AddInCommandBinding_Executed(object sender, Autodesk.Revit.UI.Events.ExecutedEventArgs e)
        {
            
        }
    }


    /// <summary>
    /// Static slot that starts null and holds whichever UIApplication was last assigned; the one
    /// value is shared by every caller.
    /// </summary>
    public static class PIC_GLB
    {
        private static UIApplication s_app;
        public static UIApplication RevitUIApp
        {
            get { return s_app; }
            set { s_app = value; }
        }

    }

    public class PIC_FORM01
    {
        /// <summary>
        /// Static, so a single form reference is shared across the add-in; it starts null until a
        /// caller assigns one.
        /// </summary>
        private static System.Windows.Forms.Form m_form01 = null;


        public static System.Windows.Forms.Form Form01 { get => m_form01; set => m_form01 = value; }
    }
}
