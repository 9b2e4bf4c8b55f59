/*
 * Small always-on-top tool window that forwards button presses to Revit through an ExternalEvent,
 * plus the Request slot it shares with the handler. The constructor reads optional captions from a
 * list: index 0 sets the window title, index 1 relabels button2 and index 2 fills m_FcnBt1. The
 * click handlers named after each request call Run. Run stores a RequestId, raises the event and
 * disables the controls except button1 until WakeUp re-enables them, and closing the form disposes
 * the event. Request keeps the pending id as an int so Interlocked.Exchange can swap it atomically
 * between threads.
 */
using System;
using System.Windows.Forms;
using Autodesk.Revit.UI;
using System.Collections.Generic;


namespace Revit.SDK.Samples.DALVAVAN.CS
{
    public class ModelessForm : System.Windows.Forms.Form
    {
        private RequestHandler m_Handler;
        private ExternalEvent m_ExEvent;
        public string m_FcnBt1;

        /// <summary>
        /// Each caption is applied only when the list is non-null and long enough, so a null or
        /// short list keeps the designer defaults, and m_FcnBt1 falls back to "button2_Click".
        /// </summary>
        public ModelessForm(ExternalEvent exEvent, RequestHandler handler, List<string> lTitBtns)
        {
            this.InitializeComponent();

            if ((lTitBtns != null) && (lTitBtns.Count > 0))
            {
                Text = lTitBtns[0];
            }

            if ((lTitBtns != null) && (lTitBtns.Count > 1))
            {
                this.button2.Text = lTitBtns[1];
            }


            if ((lTitBtns != null) && (lTitBtns.Count > 2))
            {
                m_FcnBt1 = lTitBtns[2];
            }
            else
            {
                m_FcnBt1 = "button2_Click";
            }

            m_Handler = handler;
            m_ExEvent = exEvent;
        }

        /// <summary>
        /// The ExternalEvent is disposed and both fields are cleared, so Run would throw
        /// NullReferenceException if anything called it after the form closed.
        /// </summary>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            m_ExEvent.Dispose();
            m_ExEvent = null;
            m_Handler = null;
            base.OnFormClosed(e);
        }

        /// <summary>
        /// Only direct children of the form are toggled; nested controls follow their parent's
        /// Enabled state.
        /// </summary>
        private void EnableCommands(bool status)
        {
            foreach (Control c in Controls)
            {
                c.Enabled = status;
            }
            if (!status)
            {
                // Keep the suspend form active and allow it to cancel
                this.button1.Enabled = true;
            }
        }

        /// <summary>
        /// The request is stored before Raise so it is already waiting when Revit calls Execute;
        /// the form then stays disabled until WakeUp.
        /// </summary>
        private void Run(RequestId request)
        {
            m_Handler.Request.Make(request);
            m_ExEvent.Raise();
            DozeOff();
        }

        private void DozeOff()
        {
            EnableCommands(false);
        }

        /// <summary>
        /// Public counterpart of DozeOff that re-enables every top-level control.
        /// </summary>
        public void WakeUp()
        {
            EnableCommands(true);
        }

        private void button1_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void button2_Click(object sender, EventArgs e)
        {
            Run(RequestId.MakeLeft);
        }

        private void button3_Click(object sender, EventArgs e)
        {
            Run(RequestId.MakeRight);
        }

        private void button4_Click(object sender, EventArgs e)
        {
            Run(RequestId.FlipInOut);
        }

        private void comcut3_Click(object sender, EventArgs e)
        {
            Run(RequestId.TurnOut);
        }

        private void comcol_param_Click(object sender, EventArgs e)
        {
            Run(RequestId.TurnIn);
        }

        private void comcol_dis_num_Click(object sender, EventArgs e)
        {
            Run(RequestId.Rotate);
        }

        private void hem_Click(object sender, EventArgs e)
        {
            Run(RequestId.Delete);
        }

        private void button2_Click_1(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// The designer container is disposed only on explicit disposal, not when called from a
        /// finalizer.
        /// </summary>
        protected override void Dispose(Boolean disposing)
        {
            // Clean up any components being used.
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            // Allow the .NET Framework to clean up resources as normal.
            base.Dispose(disposing);
        }

        /// <summary>
        /// button1 is set as the AcceptButton, so pressing Enter fires its Click and closes the
        /// form.
        /// </summary>
        private void InitializeComponent()
        {
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(53, 42);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(56, 23);
            this.button1.TabIndex = 0;
            this.button1.Text = "OK";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(12, 12);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(133, 24);
            this.button2.TabIndex = 1;
            this.button2.Text = "Menu";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click_1);
            // 
            // ModelessForm
            // 
            this.AcceptButton = this.button1;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(157, 72);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Location = new System.Drawing.Point(20, 50);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ModelessForm";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Revgtrons";
            this.TopMost = true;
            this.ResumeLayout(false);
        }
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button button1;
        private System.ComponentModel.IContainer components = null;
    }

    /// <summary>
    /// Holds one pending request: a later Make overwrites an earlier one not yet taken, so only the
    /// latest survives.
    /// </summary>
    public class Request
    {
        public RequestId Take()
        {
            // Returns the pending id and resets the slot to None in one atomic step, so each
            // request is handed out at most once; a second call before a new Make yields None.
            return (RequestId)System.Threading.Interlocked.Exchange(ref m_request, (int)RequestId.None);
        }

        public void Make(RequestId request)
        {
            System.Threading.Interlocked.Exchange(ref m_request, (int)request);
        }
        /// <summary>
        /// Starts as None, so an Execute that runs before any Make finds no request.
        /// </summary>
        private int m_request = (int)RequestId.None;
    }
}
