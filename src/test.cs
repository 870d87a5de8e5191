/*
 * Hosts the benchmark in a form whose Driver menu picks a rendering backend. Each pick disposes
 * any existing graphics core and builds a new full-screen one on the chosen driver. It then
 * registers a testRunner holding the line and sprite tests and starts drawing. Until the first
 * pick, the form paints its own background and a prompt; after that, both paint overrides skip
 * painting.
 */
using System.Windows.Forms;
using System.ComponentModel;
using WMAIO.Graphic;
using WMAIO.Graphic.Drivers;
using WMAIO.WSystem;
using WMAIO.Graphic.Objects;
using System;

namespace WMAIOTest
{
    enum SelectedDriver
    {
        /// <summary>
        /// The values match the three Driver menu items, with ii being the IImagingFactory entry.
        /// </summary>
        opengl, gdi, ii
    }

    public class test : Form
    {
        #region (Main function) ... (implement IDisposable)

        private IContainer components = null;

        #endregion;
        #region Constructor, Destructor, Dispose function

        public test()
        {
            InitializeComponent();
        }
        #endregion;
        #region Driver things

        private WMAIOGraphicCore _gc = null;
        /// <summary>
        /// Defaults to GDI, but nothing draws until a menu item calls resetDriver.
        /// </summary>
        private SelectedDriver _d = SelectedDriver.gdi;
        /// <summary>
        /// The first driver pick clears this and it is never set again; it gates the form's own
        /// painting.
        /// </summary>
        private bool _notRunned = true;
        void resetDriver()
        {
            _notRunned = false;

            // The previous core is disposed and released before the new one is built, so only one
            // core is held at a time.
            if (_gc != null)
            {
                _gc.Dispose();
                _gc = null;
            }

            switch (_d)
            {
                case SelectedDriver.ii:
                    _gc = new WMAIOGraphicCore(new WMAIODriverIIMGFCTR(this, WMAIOScreenSetting.Full));
                    break;
                case SelectedDriver.opengl:

                    _gc = new WMAIOGraphicCore(new WMAIODriverOpenGL(this, WMAIOScreenSetting.Full));
                    break;
                case SelectedDriver.gdi:
                default:
                    _gc = new WMAIOGraphicCore(new WMAIODriverGDI(this, WMAIOScreenSetting.Full));
                    break;
            }
       
            // The runner and tests are created only after the new core exists, because their
            // constructors use WMAIOBridge.core and its Driver, including the texture load.
            testRunner runner = new testRunner();
            _gc.FpsUseLimiter = false;
            runner.addTest(new lineTest());
            runner.addTest(new textureTest());
            _gc.FpsDisplay = true;
            _gc.addObject(runner);
            _gc.StartDraw();
            
            WMAIOSystem.setSIPbuttonVisiblity(false);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (_notRunned)
            {
                base.OnPaint(e);
                // Draws the prompt straight onto a fresh Graphics from CreateGraphics, which is
                // disposed by hand after use.
                System.Drawing.Graphics g = this.CreateGraphics();
                using (System.Drawing.Font f = new System.Drawing.Font(System.Drawing.FontFamily.GenericSerif, 9f, System.Drawing.FontStyle.Regular))
                using (System.Drawing.SolidBrush b = new System.Drawing.SolidBrush(System.Drawing.Color.Black))
                    g.DrawString("Test starts after you select driver in menu.", f, b, 10, 10);
                g.Dispose();
            }
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            if (_notRunned)
            {
                base.OnPaintBackground(e);
            }
        }
        #endregion;
        #region Form generated code, and some event handlers
        private MainMenu mainMenu1;
        private MenuItem menuItem1;
        private MenuItem menuItem2;
        private MenuItem menuItem3;
        private MenuItem menuItem4;
        private MenuItem menuItem5;

        void menuItem1_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        void menuItem3_Click(object sender, System.EventArgs e)
        {
            _d = SelectedDriver.gdi;
            resetDriver();
        }

        void menuItem4_Click(object sender, System.EventArgs e)
        {
            _d = SelectedDriver.opengl;
            resetDriver();
        }

        void menuItem5_Click(object sender, System.EventArgs e)
        {
            _d = SelectedDriver.ii;
            resetDriver();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            // The graphics core is disposed together with the form's components.
            if (disposing && _gc != null)
                _gc.Dispose();

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.mainMenu1 = new MainMenu();
            this.menuItem2 = new MenuItem();
            this.menuItem3 = new MenuItem();
            this.menuItem4 = new MenuItem();
            this.menuItem5 = new MenuItem();
            this.menuItem1 = new MenuItem();
            this.SuspendLayout();

            this.mainMenu1.MenuItems.Add(menuItem2);
            this.mainMenu1.MenuItems.Add(menuItem1);
            this.menuItem2.MenuItems.Add(menuItem3);
            this.menuItem2.MenuItems.Add(menuItem4);
            this.menuItem2.MenuItems.Add(menuItem5);

            this.menuItem2.Text = "Driver";
            this.menuItem3.Text = "GDI";
            this.menuItem3.Click += new System.EventHandler(this.menuItem3_Click);
            this.menuItem4.Text = "OpenGL ES";
            this.menuItem4.Click += new System.EventHandler(this.menuItem4_Click);
            this.menuItem5.Text = "IImagingFactory";
            this.menuItem5.Click += new System.EventHandler(this.menuItem5_Click);
            this.menuItem1.Text = "Exit";
            this.menuItem1.Click += new System.EventHandler(this.menuItem1_Click);

            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.ControlBox = false;
            this.Menu = this.mainMenu1;
            this.Name = "test";
            this.Text = "test";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
