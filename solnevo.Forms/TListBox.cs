/*
 * An owner-drawn, single-selection list control. It keeps an ArrayList of items, a vertical scroll
 * bar whose Value is the index of the top visible row, and an off-screen bitmap sized to the
 * client area. OnResize works out how many rows fit, sets the scroll range and rebuilds the
 * bitmap; OnPaint fills the bitmap with the back color and raises OnDrawItem once per visible row,
 * so all item drawing is left to that handler. Clicks and the arrow, page, Home and End keys move
 * SelectedIndex, and EnsureVisible scrolls the selection into view.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace solnevo.Forms {
    public class TListBox : System.Windows.Forms.UserControl {
        private System.ComponentModel.IContainer components;
        int FScroll_Width;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // TListBox
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.Name = "TListBox";
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Chooses how the row height is found: measured from the font (ihFontSize) or taken from
        /// ItemHeightFixed (ihFixed).
        /// </summary>
        public enum TItemHeightMode {ihFontSize, ihFixed}
        TItemHeightMode FItemHeightMode;
        public TItemHeightMode ItemHeightMode {
            get {
                return FItemHeightMode;
            }
            set {
                FItemHeightMode=value;
                OdswiezItemHeight();
                Odswiez();
            }
        }

        int FItemHeightFixed;
        public int ItemHeightFixed {
            get {
                return FItemHeightFixed;
            }
            set {
                FItemHeightFixed=value;
                OdswiezItemHeight();
                Odswiez();
            }
        }

        double FItemHeightFontSizeMul;
        public double ItemHeightFontSizeMul {
            get {
                return FItemHeightFontSizeMul;
            }
            set {
                FItemHeightFontSizeMul=value;
                OdswiezItemHeight();
                Odswiez();
            }
        }

        int FItemHeight=-1;
        /// <summary>
        /// Set only by OdswiezItemHeight; layout, hit testing and painting all treat every row as
        /// this many pixels tall.
        /// </summary>
        public int ItemHeight {
            get {
                return FItemHeight;
            }
        }

        Bitmap offScreen;
        int selectedIndex=-1;
        VScrollBar vs;
        ArrayList items;

        /// <summary>
        /// Order matters here. The ItemHeightFixed setter already measures and runs Odswiez while
        /// the multiplier is still 0, giving a height of 0, but OnResize returns early because vs
        /// is still null, so nothing divides by it. The mode and multiplier are then written
        /// straight to their fields, and the last OdswiezItemHeight measures the real height from
        /// the font.
        /// </summary>
        public TListBox() {
            FScroll_Width=20;
            ItemHeightFixed=20;
            FItemHeightMode=TListBox.TItemHeightMode.ihFontSize;
            FItemHeightFontSizeMul=1.3;

            vs=new VScrollBar();
            vs.Parent=this;
            vs.Visible=false;
            // Value counts rows, so one arrow click on the bar scrolls one row.
            vs.SmallChange=1;
            vs.ValueChanged+=new EventHandler(ScrollValueChanged);
            items=new ArrayList();
            OdswiezItemHeight();
        }

        /// <summary>
        /// Width in pixels of the scroll bar on the right edge; the bitmap and row rectangles leave
        /// this room when the bar is shown.
        /// </summary>
        public int Scroll_Width {
            get {
                return FScroll_Width;
            }
            set {
                FScroll_Width=value;
                Odswiez();
            }
        }


        /// <summary>
        /// In ihFontSize mode the height is the measured height of "A" times the multiplier,
        /// truncated: a 15-pixel measurement times 1.3 is 19.5, so rows are 19 pixels. Only the
        /// height changes here; callers run Odswiez afterwards.
        /// </summary>
        void OdswiezItemHeight() {
            Graphics g;

            switch (FItemHeightMode) {
                case TListBox.TItemHeightMode.ihFixed:
                    FItemHeight=FItemHeightFixed;
                    break;
                case TListBox.TItemHeightMode.ihFontSize:
                    g=CreateGraphics();
                    FItemHeight=(int) (g.MeasureString("A",Font).Height*FItemHeightFontSizeMul);
                    g.Dispose();
                    break;
            }
        }


        public override Font Font {
            get {
                return base.Font;
            }
            set {
                // In ihFontSize mode the row height is measured again from the new font, then the
                // layout is re-run and the list repainted.
                base.Font=value;
                OdswiezItemHeight();
                Odswiez();
            }
        }

        /// <summary>
        /// The back color does not affect layout, so a repaint is enough.
        /// </summary>
        public override Color BackColor {
            get {
                return base.BackColor;
            }
            set {
                base.BackColor=value;
                Refresh();
            }
        }

        /// <summary>
        /// The list is handed out as is, so adding or removing items does not update the scroll
        /// range or bitmap until Odswiez runs.
        /// </summary>
        public ArrayList Items {
            get {
                return items;
            }
        }

        protected Bitmap OffScreen {
            get {
                return offScreen;
            }
        }
        protected VScrollBar VScrollBar {
            get {
                return vs;
            }
        }

        /// <summary>
        /// Runs the layout in OnResize with the current size, then repaints.
        /// </summary>
        public void Odswiez() {
            OnResize(EventArgs.Empty);
            Refresh();
        }

        public event System.EventHandler SelectedIndexChanged;


        /// <summary>
        /// g draws into the off-screen bitmap, not onto the screen; Rect is one row tall, in bitmap
        /// coordinates, offset from the top visible row.
        /// </summary>
        public delegate void TOnDrawItem(object sender,Graphics g,Rectangle Rect,int Index,bool Selected);

        public event TOnDrawItem OnDrawItem;

        protected virtual void OnSelectedIndexChanged(EventArgs e){
            if (SelectedIndexChanged!=null) SelectedIndexChanged(this,e);
        }

        protected override void OnMouseDown(MouseEventArgs e) {
            // Integer division maps the click to a row: with FItemHeight 20 and vs.Value 5, a
            // click at Y 47 selects row 5 + 2 = 7. A click below the last row selects the last row,
            // and on an empty list nothing (-1).
            SelectedIndex=Math.Min(vs.Value+e.Y/FItemHeight,items.Count-1);
            Refresh();
            base.OnMouseDown(e);
        }
        public int SelectedIndex {
            get {
                return selectedIndex;
            }
            // Every assignment raises SelectedIndexChanged, even with an unchanged value; the
            // value is not range-checked and nothing is repainted here.
            set {
                selectedIndex=value;
                if (SelectedIndexChanged!=null) SelectedIndexChanged(this,EventArgs.Empty);
            }
        }

        /// <summary>
        /// Scrolling changes the top row, so the whole list is redrawn.
        /// </summary>
        protected void ScrollValueChanged(object o,EventArgs e) {
            Refresh();
        }

        /// <summary>
        /// Scrolls by the fewest rows: an index above the top becomes the top row, one below the
        /// bottom becomes the last visible row. With Value 10 and DrawCount 5, index 16 sets Value
        /// to 12, showing rows 12 to 16.
        /// </summary>
        protected void EnsureVisible(int index) {
            if (index<0 || index>=items.Count) return;
            if (index<vs.Value) {
                vs.Value=index;
                Refresh();
            }
            else if (index>=vs.Value+DrawCount) {
                vs.Value=index-DrawCount+1;
                Refresh();

            }

        }

        /// <summary>
        /// Taking focus on click lets OnKeyDown receive the keys.
        /// </summary>
        protected override void OnClick(EventArgs e) {
            Focus();
            base.OnClick(e);
        }

        /// <summary>
        /// The keys OnKeyDown handles are input keys here, so the arrows reach it instead of
        /// moving the focus to another control.
        /// </summary>
        protected override bool IsInputKey(Keys keyData) {
            switch (keyData) {
                case Keys.Down:
                case Keys.Up:
                case Keys.PageDown:
                case Keys.PageUp:
                case Keys.Home:
                case Keys.End:
                    return true;
            }
            return base.IsInputKey(keyData);
        }

        /// <summary>
        /// ++SelectedIndex reads the property, increments and assigns through the setter, so each
        /// step raises SelectedIndexChanged before EnsureVisible runs. Down stops at vs.Maximum,
        /// the last index; Up stops at vs.Minimum, which keeps the scroll bar's default of 0.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e) {
            switch (e.KeyCode) {
                case Keys.Down:
                    if (SelectedIndex<vs.Maximum) {
                        EnsureVisible(++SelectedIndex);
                        Refresh();
                    }
                    break;
                case Keys.Up:
                    if (SelectedIndex>vs.Minimum) {
                        EnsureVisible(--SelectedIndex);
                        Refresh();
                    }
                    break;
                // From index 3 with DrawCount 10 and Maximum 29 this selects 13; near the end it
                // stops at 29.
                case Keys.PageDown:
                    SelectedIndex=Math.Min(vs.Maximum,SelectedIndex+DrawCount);
                    EnsureVisible(SelectedIndex);
                    Refresh();
                    break;
                case Keys.PageUp:
                    SelectedIndex=Math.Max(vs.Minimum,SelectedIndex-DrawCount);
                    EnsureVisible(SelectedIndex);
                    Refresh();
                    break;
                // On an empty list Home selects 0 and End selects -1; EnsureVisible ignores both.
                case Keys.Home:
                    SelectedIndex=0;
                    EnsureVisible(SelectedIndex);
                    Refresh();
                    break;
                case Keys.End:
                    SelectedIndex=items.Count-1;
                    EnsureVisible(SelectedIndex);
                    Refresh();
                    break;
            }
            base.OnKeyDown(e);
        }

        /// <summary>
        /// Rows drawn from the top row: a full page (LargeChange) unless that would pass the last
        /// item. With Maximum 29 and LargeChange 10, Value 10 gives 10 rows, but Value 25 gives 29
        /// - 25 + 1 = 5.
        /// </summary>
        protected int DrawCount {
            get {
                if (vs.Value+vs.LargeChange>vs.Maximum) return vs.Maximum-vs.Value+1;
                return vs.LargeChange;
            }
        }

        protected override void OnResize(EventArgs e) {
            if (vs==null) return;
            int s;
            // Whole rows that fit: a client height of 105 with 20-pixel rows gives 5.
            s=ClientSize.Height / FItemHeight;
            vs.Bounds=new Rectangle(ClientSize.Width-Scroll_Width,0,Scroll_Width,ClientSize.Height);
            // The off-screen image is rebuilt on every resize, so the previous one is released.
            if (offScreen!=null) {
                offScreen.Dispose();
                offScreen=null;
            }
            if (items.Count>s) {
                vs.LargeChange=s;
                // The new image is narrower by the scroll bar width when the bar is shown. A
                // client area of one pixel or less in either direction gives a non-positive size,
                // and Bitmap rejects that.
                offScreen=new Bitmap(ClientSize.Width-Scroll_Width-1,ClientSize.Height-2);
            }
            else {
                // When every item fits, LargeChange equals the item count, so DrawCount covers all
                // items and the bar is hidden.
                vs.LargeChange=items.Count;
                offScreen=new Bitmap(ClientSize.Width-1,ClientSize.Height-2);
            }
            // With no items, Maximum stays 0 and DrawCount is 0: a Maximum of -1 would drag the
            // scroll bar's Minimum and Value to -1 for good, and row -1 would be drawn.
            vs.Maximum=Math.Max(items.Count-1,0);
            // Shown or hidden last: showing or hiding it can paint the list at once, and that
            // paint must already see the new range.
            vs.Visible=items.Count>s;
        }

        /// <summary>
        /// Nothing is drawn until OnResize has built the bitmap. Rows left blank by a missing
        /// OnDrawItem handler show only the back color; the finished image is copied at (1,1)
        /// inside a one-pixel black border.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e) {
            if (OffScreen==null) return;
            Graphics gg;
            Rectangle R;
            int y=0;
            bool Selected;
            gg=System.Drawing.Graphics.FromImage(OffScreen);
            using (SolidBrush tlo=new SolidBrush(this.BackColor)) gg.FillRectangle(tlo,ClientRectangle);
            for (int Index=VScrollBar.Value;Index<VScrollBar.Value+DrawCount;Index++) {
                Selected=(Index==SelectedIndex);
                // Rows span the client width less the scroll bar when it is visible, or less 2
                // pixels for the border when it is not.
                R=new Rectangle(1,y+1,base.ClientSize.Width-(VScrollBar.Visible ? VScrollBar.Width : 2),FItemHeight);
                if (OnDrawItem!=null) OnDrawItem(this,gg,R,Index,Selected);
                y+=FItemHeight;
            }
            e.Graphics.DrawImage(OffScreen,1,1);
            e.Graphics.DrawRectangle(Pens.Black,0,0,base.ClientSize.Width-1,base.ClientSize.Height-1);
            gg.Dispose();
        }

        /// <summary>
        /// The default erase is skipped because OnPaint already fills the area from the off-screen
        /// image and the border.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e) {
            // do nothing!
        }
    }
}
