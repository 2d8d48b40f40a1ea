/*
 * Draws a horizontal slider that holds a current value and a selected range between Min and Max.
 * Painting scales each value to a pixel column across Width, and a left-button press or drag turns
 * the mouse X back into a value. Each setter raises its event and then repaints.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace Media2DICOM
{
    [Description("Very basic slider control with selection range.")]
    public class SelectionRangeSlider : UserControl
    {
        private int min = 0;
        private int max = 100000;
        private int selectedMin = 0;
        private int selectedMax = 100000;
        private int value = 0;
        [Description("Minimum value of the slider.")]
        public int Min
        {
            get { return min; }
            set { min = value; Invalidate(); }
        }
        [Description("Maximum value of the slider.")]
        public int Max
        {
            get { return max; }
            set { max = value; Invalidate(); }
        }
        [Description("Minimum value of the selection range.")]
        public int SelectedMin
        {
            get { return selectedMin; }
            // The event is raised on every assignment, even one to the current value, and its
            // event args are null.
            set { selectedMin = value; if (SelectionChanged != null) SelectionChanged(this, null); Invalidate(); }
        }
        [Description("Maximum value of the selection range.")]
        public int SelectedMax
        {
            get { return selectedMax; }
            set { selectedMax = value; if (SelectionChanged != null) SelectionChanged(this, null); Invalidate(); }
        }
        [Description("Current value.")]
        public int Value
        {
            get { return value; }
            set { this.value = value; if (ValueChanged != null) ValueChanged(this, null); Invalidate(); }
        }
        [Description("Fired when SelectedMin or SelectedMax changes.")]
        public event EventHandler SelectionChanged;
        [Description("Fired when Value changes.")]
        public event EventHandler ValueChanged;
        [Description("Fired when Value changes.")]
        public event EventHandler ValueChangedMouse;
        /// <summary>
        /// movingMode is not assigned in this class, so it keeps its default, MovingValue, and
        /// dragging moves Value.
        /// </summary>
        enum MovingMode { MovingValue, MovingMin, MovingMax };
        MovingMode movingMode;

        private IContainer components;

        public SelectionRangeSlider()
        {
            InitializeComponent();
            // These two styles together paint into an off-screen buffer, which stops the white
            // fill from flickering on each repaint.
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            Paint += new PaintEventHandler(SelectionRangeSlider_Paint);

            MouseDown += new MouseEventHandler(SelectionRangeSlider_MouseDown);
            MouseMove += new MouseEventHandler(SelectionRangeSlider_MouseMove);
        }

        void SelectionRangeSlider_Paint(object sender, PaintEventArgs e)
        {
            e.Graphics.FillRectangle(Brushes.White, ClientRectangle);
            // Maps values to pixels. With Min 0, Max 100000, Width 200 and a selection from 25000
            // to 75000, the range starts at x = 25000*200/100000 = 50 and is 50000*200/100000 =
            // 100 pixels wide.
            Rectangle rSel = new Rectangle((SelectedMin - Min) * Width / (Max - Min), 0,
                (SelectedMax - SelectedMin) * Width / (Max - Min), Height);
            e.Graphics.FillRectangle(Brushes.LightGray, rSel);
            e.Graphics.DrawRectangle(Pens.Black, 0, 0, Width - 1, Height - 1);
            e.Graphics.DrawLine(Pens.Black, (Value - Min) * Width / (Max - Min), 0,
                (Value - Min) * Width / (Max - Min), Height);
        }

        /// <summary>
        /// A press is handled as a move, so a plain click also sets the value.
        /// </summary>
        void SelectionRangeSlider_MouseDown(object sender, MouseEventArgs e)
        {
            SelectionRangeSlider_MouseMove(sender, e);
        }

        void SelectionRangeSlider_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;
            // The inverse of the paint mapping: with Width 200, x = 50 gives 0 + 50*100000/200 =
            // 25000. The result is not clamped, so dragging past either edge gives values outside
            // Min..Max.
            int pos = Min + e.X * (Max - Min) / Width;
            if (movingMode == MovingMode.MovingValue)
                Value = pos;
            else if (movingMode == MovingMode.MovingMin)
                SelectedMin = pos;
            else if (movingMode == MovingMode.MovingMax)
                SelectedMax = pos;
        }


        private void SelectionRangeSlider_Load(object sender, EventArgs e)
        {

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Name = "SelectionRangeSlider";
            Load += new EventHandler(SelectionRangeSlider_Load);
            ResumeLayout(false);
        }
    }
}
