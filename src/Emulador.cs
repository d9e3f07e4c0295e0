/*
 * Shows printer output in a window rather than on paper. The static Print method lazily creates
 * one shared Emulador form, adds the text to its list box as lines and forces a repaint. Closing
 * the window is cancelled, so the form and its lines stay alive. Escape only hides the form, and
 * the next Print shows it again.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO.Ports;

namespace SM_IMPRESSORA_NF
{
	/// <summary>
	/// Summary description for Emulador.
	/// </summary>
	public class Emulador : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ListBox Cupom;

		/// <summary>
		/// Shared instance used by the static Print method; it is created on the first Print and
		/// replaced in Emulador_Closed.
		/// </summary>
		public static Emulador EmulBeldelin;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public Emulador()		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
            this.Cupom = new System.Windows.Forms.ListBox();
            this.SuspendLayout();
            // 
            // Cupom
            // 
            this.Cupom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Cupom.Font = new System.Drawing.Font("Lucida Console", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Cupom.Location = new System.Drawing.Point(0, 0);
            this.Cupom.Name = "Cupom";
            this.Cupom.Size = new System.Drawing.Size(450, 485);
            this.Cupom.TabIndex = 0;
            this.Cupom.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Emulador_KeyDown);
            // 
            // Emulador
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(450, 487);
            this.Controls.Add(this.Cupom);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "Emulador";
            this.Text = "Emulador";
            this.Closed += new System.EventHandler(this.Emulador_Closed);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.Emulador_Closing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Emulador_KeyDown);
            this.ResumeLayout(false);

		}
		#endregion
        // _________________________________________
        //
        public static bool Print(string Texto)
        {
            try
            {
                if (EmulBeldelin == null)
                {
                    EmulBeldelin = new Emulador();
                }

                // Text of up to 48 characters goes in as one list entry, even if it holds a
                // newline; longer text is cut into lines below.
                if (Texto.Length <= 48)
                {
                    EmulBeldelin.Cupom.Items.Add(Texto);
                    // Selecting the last entry scrolls the list so the newest line stays in view.
                    EmulBeldelin.Cupom.SelectedIndex = EmulBeldelin.Cupom.Items.Count - 1;
                }
                else
                {
                    while (Texto != "")
                    {
                        string Txt = "";
                        // A chunk ends at the first newline if it lies within the first 41
                        // characters, otherwise after 40 characters; for example, a 95-character
                        // line with no newline becomes entries of 40, 40 and 15.
                        if (Texto.Length > 40 || Texto.IndexOf("\n") != -1)
                        {
                            if (Texto.IndexOf("\n") != -1 && Texto.IndexOf("\n") < 41)
                                Txt = Texto.Substring(0, Texto.IndexOf("\n"));
                            else
                                Txt = Texto.Substring(0, 40);
                        }
                        else
                            Txt = Texto;
                        // A chunk that starts with ESC (0x1b) is shown as a blank entry instead of
                        // raw control bytes.
                        if (Txt.Length != 0 && Txt[0] == 0x1b)
                            EmulBeldelin.Cupom.Items.Add(" ");
                        else
                            EmulBeldelin.Cupom.Items.Add(Txt);
                        EmulBeldelin.Cupom.SelectedIndex = EmulBeldelin.Cupom.Items.Count - 1;
                        Texto = Texto.Remove(0, Txt.Length);
                        // The newline that ended the chunk is dropped so the next pass does not
                        // start on it.
                        if (Texto.Length != 0 && Texto[0] == '\n')
                            Texto = Texto.Remove(0, 1);
                    }
                }
                // Showing, toggling visibility, refreshing and pumping messages make the new lines
                // appear on screen before Print returns, at a cost of a 50 ms pause per call.
                EmulBeldelin.Show();
                EmulBeldelin.Visible = false;
                EmulBeldelin.Visible = true;
                EmulBeldelin.Update();
                EmulBeldelin.Refresh();
                System.Threading.Thread.Sleep(50);
                Application.DoEvents();

                return true;
            }
            catch
            {
                // Any exception, including one from a null Texto, is reported as false instead of
                // being thrown.
                return false;
            }
        }
        // _________________________________________
        //
        private void Emulador_Closed(object sender, System.EventArgs e)
        {
            // If the form does close, a fresh empty emulator replaces it so later Print calls
            // still have a form.
            EmulBeldelin = new Emulador();
        }
        // _________________________________________
        //
        private void Emulador_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Cancelling the close keeps the form and its lines for later Print calls.
            e.Cancel = true;
        }
        // _________________________________________
        //
        private void Emulador_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Escape hides the window without clearing it.
            if (e.KeyCode == Keys.Escape)
                Visible = false;
        }
    }
}
