/*
 * A dialog for editing the style, width and colour of one pen from a source plot's main area. The
 * constructor stores only the source plot and pen index. The Load handler builds a small preview
 * plot and clones the pen, so the paint and mouse handlers, which all read clonepen, rely on Load
 * having run. Clicks on the style and width panels and the colour button change only the clone and
 * repaint the preview. OK closes with DialogResult.OK, and the caller then reads the edited clone
 * through GetPen.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace MoveGraphLibrary
{
    /// <summary>
    /// Форма, позволяющая менять стиль, ширину и цвет линии
    /// </summary>
    public class Form_LineParams : System.Windows.Forms.Form
    {
        System.ComponentModel.IContainer          components;
        MSPlot                                    area;
        MSPlot                                    areaSrc;
        /// <summary>
        /// Index into areaSrc.MainArea.Pens of the pen being edited.
        /// </summary>
        int                                       iSelLine;
        Pen                                       pen;
        /// <summary>
        /// The only pen this form changes; GetPen hands it back.
        /// </summary>
        Pen                                       clonepen;
        System.Windows.Forms.Panel                panelSample;
        System.Windows.Forms.Panel                panelStyle;
        System.Windows.Forms.Label                label1;
        System.Windows.Forms.Label                label2;
        System.Windows.Forms.Panel                panelWidth;
        System.Windows.Forms.Button               btnClr;
        System.Windows.Forms.Button               buttonOK;
        System.Windows.Forms.ToolTip              toolTip1;

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="Src">Система координат с линиями, которые нужно менять</param>
        /// <param name="iLine">Номер линии, которую следует менять</param>
        public Form_LineParams(MSPlot Src, int iLine)
        {
            InitializeComponent();

            areaSrc = Src;
            iSelLine = iLine;
        }

        void OnLoad(object sender, System.EventArgs e)
        {
            Rectangle rZone = new Rectangle(1, 1, panelSample.Width - 2, panelSample.Height - 2);
            // Preview plot fitted inside panelSample with a one-pixel margin on each side; scales
            // and title are hidden below so only the curve and the copied background colour show.
            area = new MSPlot(rZone, Side.S, -4, 4, 1.57, Side.W, 1.05, -1.05, 0.5);
            area.ShowHorScale = false;
            area.ShowVerScale = false;
            area.ShowTitle = false;
            area.MainArea.BackColor = areaSrc.MainArea.BackColor;
            pen = areaSrc.MainArea.Pens[iSelLine];
            // Editing a clone keeps the source plot's pen unchanged until the caller applies the
            // result.
            clonepen = (Pen)pen.Clone();

            // The tooltip shows the current colour as text and is refreshed whenever the colour
            // changes.
            toolTip1.SetToolTip(btnClr, Auxi_Convert.ClrToStr(clonepen.Color, ColorStr.IN_ROWS));
        }

        void Paint_panelSample(object sender, System.Windows.Forms.PaintEventArgs e) 
        {
            Graphics g = e.Graphics;
            area.Draw(g);
            // A sine curve drawn with the clone, so every change appears at once.
            Auxi_Drawing.DrawStandardFunction(area, DemoFuncType.Sine, g, clonepen, SegmentLocation.Partly_Inside);
        }

        void Paint_panelStyle(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            // The current dash style is passed as an index so the drawn list can mark the selected
            // row.
            Auxi_Drawing.DrawStylesWithoutEmpty((Panel)sender, e.Graphics, 
                (int)clonepen.DashStyle, LineDir.Hor);
        }

        void MouseDown_panelStyle(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            Panel pan = (Panel)sender;

            int he = pan.Height;
            int iel = 5;
            // Five equal rows map to DashStyle values 0..4. Example: height 102 gives h = 20, so a
            // click at Y = 101 gives 5, which the clamp turns into 4.
            int h = he / iel;
            int iSel = e.Location.Y / h; //выбранный стиль
            iSel = Math.Min(Math.Max(0, iSel), iel - 1);

            clonepen.DashStyle = (DashStyle)iSel;

            // Both panels are redrawn: this one to move the selection mark, the sample to show the
            // new style.
            pan.Invalidate();
            panelSample.Invalidate();
        }


        void Paint_panelWidth(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            Panel pan = (Panel)sender;
            
            int wi = pan.Width;
            int he = pan.Height;
            // The grid has two columns by five rows holding widths 1..10, filled top to bottom and
            // then left to right.
            int wSec = wi / 2;
            int hSec = he / 5;

            //рамка
            Pen pb = new Pen(Color.Black);
            ControlPaint.DrawBorder3D(g, 0, 0, wi, he, Border3DStyle.Sunken);

            //линии
            int widSeparLine = wi / 2;
            g.DrawLine(pb, widSeparLine, 0, widSeparLine, he);
            for (int i = 1; i < 5; i++)
            {
                int he1 = i * hSec;
                g.DrawLine(pb, 0, he1, wi, he1);
            }

            //цифры
            for (int i = 0; i < 10; i++)
            {
                int ix = i / 5;
                int iy = i % 5;
                Rectangle rText = new Rectangle(ix * wSec + 1, iy * hSec + 1, 
                    wSec - 2, hSec - 2);

                // Highlights the cell whose number equals the pen width; a fractional width
                // matches no cell.
                if (i == clonepen.Width - 1) //выбранная ширина
                {
                    // Shrinks and shifts the rectangle so the white fill stays off the grid lines
                    // on the top and left.
                    rText.Inflate(-1, -1);
                    rText.Offset(1, 1);
                    g.FillRectangle(Brushes.White, rText);
                }
                
                string str = (i + 1).ToString();
                StringFormat sf = new StringFormat();
                sf.Alignment = StringAlignment.Center;
                sf.LineAlignment = StringAlignment.Center;
                g.DrawString(str, Font, Brushes.Black, rText, sf);
                sf.Dispose();
            }
            pb.Dispose();
        }

        void MouseDown_panelWidth(object sender, System.Windows.Forms.MouseEventArgs e) 
        {
            Panel pan = (Panel)sender;

            int wi = pan.Width;
            int he = pan.Height;
            int wSec = wi / 2;
            int hSec = he / 5;
            int ih, iv, iSel;

            Point pt = e.Location;
            ih = pt.Y / hSec;
            ih = Math.Min(Math.Max(0, ih), 4);

            iv = e.Location.X / wSec;
            iv = Math.Min(Math.Max(0, iv), 1);

            // Example: a 76×102 panel gives wSec = 38 and hSec = 20; a click at (50, 45) gives ih
            // = 2 and iv = 1, so the width is 1*5 + 2 + 1 = 8.
            iSel = iv * 5 + ih + 1;
            clonepen.Width = iSel;

            pan.Invalidate();
            panelSample.Invalidate();
        }

        void Click_btnClr(object sender, System.EventArgs e) 
        {
            ColorDialog cd = new ColorDialog();
            // The dialog opens at the current colour; cancelling leaves the pen untouched.
            cd.Color = clonepen.Color;
            if (cd.ShowDialog() == DialogResult.OK) 
            {
                clonepen.Color = cd.Color;
                panelSample.Invalidate();
                toolTip1.SetToolTip(btnClr, Auxi_Convert.ClrToStr(clonepen.Color, ColorStr.IN_ROWS));
            }
        }

        void Click_btnOK(object sender, System.EventArgs e) 
        {
            // Callers should check for OK before taking the pen from GetPen.
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Получить результат после выбора в открытой форме
        /// </summary>
        /// <returns>Готовое перо (не менять!)</returns>
        public Pen GetPen() 
        {
            // Returns the form's own clone, not a fresh copy.
            return clonepen;
        }

        #region Dispose
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                // components holds the tooltip created in InitializeComponent.
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_LineParams));
            this.panelSample = new System.Windows.Forms.Panel();
            this.panelStyle = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.panelWidth = new System.Windows.Forms.Panel();
            this.btnClr = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // panelSample
            // 
            this.panelSample.Location = new System.Drawing.Point(12, 12);
            this.panelSample.Name = "panelSample";
            this.panelSample.Size = new System.Drawing.Size(202, 202);
            this.panelSample.TabIndex = 0;
            this.panelSample.Paint += new System.Windows.Forms.PaintEventHandler(this.Paint_panelSample);
            // 
            // panelStyle
            // 
            this.panelStyle.Cursor = System.Windows.Forms.Cursors.Hand;
            this.panelStyle.Location = new System.Drawing.Point(15, 246);
            this.panelStyle.Name = "panelStyle";
            this.panelStyle.Size = new System.Drawing.Size(108, 102);
            this.panelStyle.TabIndex = 1;
            this.panelStyle.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MouseDown_panelStyle);
            this.panelStyle.Paint += new System.Windows.Forms.PaintEventHandler(this.Paint_panelStyle);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 226);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(39, 17);
            this.label1.TabIndex = 2;
            this.label1.Text = "Style";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(139, 226);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(44, 17);
            this.label2.TabIndex = 3;
            this.label2.Text = "Width";
            // 
            // panelWidth
            // 
            this.panelWidth.Cursor = System.Windows.Forms.Cursors.Hand;
            this.panelWidth.Location = new System.Drawing.Point(140, 246);
            this.panelWidth.Name = "panelWidth";
            this.panelWidth.Size = new System.Drawing.Size(76, 102);
            this.panelWidth.TabIndex = 4;
            this.panelWidth.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MouseDown_panelWidth);
            this.panelWidth.Paint += new System.Windows.Forms.PaintEventHandler(this.Paint_panelWidth);
            // 
            // btnClr
            // 
            this.btnClr.Image = ((System.Drawing.Image)(resources.GetObject("btnClr.Image")));
            this.btnClr.Location = new System.Drawing.Point(30, 362);
            this.btnClr.Name = "btnClr";
            this.btnClr.Size = new System.Drawing.Size(30, 30);
            this.btnClr.TabIndex = 21;
            this.btnClr.Click += new System.EventHandler(this.Click_btnClr);
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(116, 362);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(99, 29);
            this.buttonOK.TabIndex = 22;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.Click_btnOK);
            // 
            // Form_LineParams
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(231, 404);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.btnClr);
            this.Controls.Add(this.panelWidth);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.panelStyle);
            this.Controls.Add(this.panelSample);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_LineParams";
            this.Text = "Pen";
            this.Load += new System.EventHandler(this.OnLoad);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
