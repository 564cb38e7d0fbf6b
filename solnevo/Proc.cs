/*
 * Gathers static helpers for a Windows Forms program: measuring strings with a Graphics object and
 * placing them in a rectangle, string splitting and padding, number parsing that accepts either a
 * comma or a dot, XML storage of simple values and grid column widths, yes/no questions, angle and
 * range conversions, and power calls forwarded to Win32. The layout methods chain together: the
 * string overload of WyrownajTekst measures and then calls the size overload, and WyrownajBlok
 * uses the size overload once for the whole block and once per line. DecimalSeparator is shared
 * state filled by Init, which must run before StrToExtDef, or any XmlNodeToValueDef reading a
 * double, because DecimalSeparatorStr rewrites separators to it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using System.IO;
using System.Reflection;

namespace solnevo
{
    public static class Proc
    {
        /// <summary>
        /// Left has no case in the size overload of WyrownajTekst, so the box stays at the left
        /// margin.
        /// </summary>
        public enum THorizontalTextAlign
        {
            Left,
            Center,
            Right
        }

        /// <summary>
        /// Top, like Left, leaves the box at the top margin; WyrownajBlok asks for it on every line
        /// so that lines stack down from the top of the block.
        /// </summary>
        public enum TVerticalTextAlign
        {
            Top,
            Center,
            Bottom
        }

        /// <summary>
        /// Holds the culture's decimal separator as captured by Init; it stays null until Init
        /// runs, and it is read only once, so later changes to CurrentCulture are not picked up.
        /// </summary>
        public static string DecimalSeparator;

        //-------------------------------------------------------------
        //-------------------------------------------------------------
        public static void Init()
        {
            // Call once at startup, before any parsing through StrToExtDef, so DecimalSeparatorStr
            // has a separator to put in.
            System.Globalization.CultureInfo cult;
            cult = System.Globalization.CultureInfo.CurrentCulture;

            DecimalSeparator = cult.NumberFormat.NumberDecimalSeparator;
        }

        //---------------------------------------------------------------
        /// <summary>
        /// wyrównuje tekst w obszarze
        /// </summary>
        /// <param name="g">grafika</param>
        /// <param name="tekst">tekst</param>
        /// <param name="font">font</param>
        /// <param name="rect">obszar wyrównania</param>
        /// <param name="TextWyrH">wyrównanie poziome</param>
        /// <param name="TextWyrV">wyrónanie pionowe</param>
        /// <param name="MarginH">dodatkowy poziomy margines</param>
        /// <param name="MarginV">dodatkowy pionowy margines</param>
        public static Rectangle WyrownajTekst(
           Graphics g,
           string tekst,
           Font font, Rectangle rect,
           THorizontalTextAlign TextWyrH,
           TVerticalTextAlign TextWyrV,
           int MarginH,
           int MarginV)
        {
            int dx;
            int dy;

            // MeasureString returns fractional sizes, and both are truncated to whole pixels
            // before alignment, so the box can be less than one pixel smaller than the drawn text
            // in each direction.
            SizeF sz = g.MeasureString(tekst, font);

            dy = (int)sz.Height;
            dx = (int)sz.Width;
            return WyrownajTekst(g, dx, dy, font, rect, TextWyrH, TextWyrV, MarginH, MarginV);
        }
        //---------------------------------------------------------------
        /// <summary>
        /// wyrównuje blok tekstów w obszarze
        /// </summary>
        /// <param name="g">grafika</param>
        /// <param name="TextWidth">szerokość tekstu</param>
        /// <param name="TextHeight">wysokość tekstu</param>
        /// <param name="font">font</param>
        /// <param name="rect">obszar wyrównania</param>
        /// <param name="TextWyrH">wyrównanie poziome</param>
        /// <param name="TextWyrV">wyrónanie pionowe</param>
        /// <param name="MarginH">dodatkowy poziomy margines</param>
        /// <param name="MarginV">dodatkowy pionowy margines</param>
        public static Rectangle WyrownajTekst(
            Graphics g,
            int TextWidth,
            int TextHeight,
            Font font,
            Rectangle rect,
            THorizontalTextAlign TextWyrH,
            TVerticalTextAlign TextWyrV,
            int MarginH,
            int MarginV)
        {
            int odd;

            // Shrinks the area by the margin on every side, so rect (0,0,100,50) with margins 5
            // and 5 gives the working box (5,5,90,40); margins larger than half the size give a
            // negative width or height, and then no Center, Right or Bottom shift happens.
            Rectangle wyrRect = new Rectangle(
                rect.X + MarginH,
                rect.Y + MarginV,
                rect.Width - 2 * MarginH,
                rect.Height - 2 * MarginV);

            // The horizontal shift applies only when the text is narrower than the working box;
            // wider text keeps X at the left margin. Example: box width 90 and text width 30,
            // Center moves X by 30 to 35, and Right moves it by 60 to 65.
            switch (TextWyrH)
            {
                case THorizontalTextAlign.Center:
                    {
                        if (wyrRect.Width > TextWidth)
                        {
                            odd = (wyrRect.Width - TextWidth) / 2;
                            wyrRect.X += odd;
                        }
                    }
                    break;
                case THorizontalTextAlign.Right:
                    {
                        if (wyrRect.Width > TextWidth)
                        {
                            odd = wyrRect.Width - TextWidth;
                            wyrRect.X += odd;
                        }
                    }
                    break;
            }
            // Vertical placement mirrors the horizontal one: with box height 40 and text height
            // 10, Center moves Y by 15 and Bottom moves it by 30, while taller text stays at the
            // top margin.
            switch (TextWyrV)
            {
                case TVerticalTextAlign.Center:
                    {
                        if (wyrRect.Height > TextHeight)
                        {
                            odd = (wyrRect.Height - TextHeight) / 2;
                            wyrRect.Y += odd;
                            wyrRect.Height -= 2 * odd;
                        }
                    }
                    break;
                case TVerticalTextAlign.Bottom:
                    {
                        if (wyrRect.Height > TextHeight)
                        {
                            odd = wyrRect.Height - TextHeight;
                            wyrRect.Y += odd;
                            wyrRect.Height = TextHeight;
                        }
                    }
                    break;
            }

            // The returned box always has exactly the text's size at the computed position, so
            // only X and Y carry the alignment.
            wyrRect.Width = TextWidth;
            wyrRect.Height = TextHeight;

            return wyrRect;
        }
        //---------------------------------------------------------------
        /// <summary>
        /// wyrównuje blok tekstów w obszarze
        /// </summary>
        /// <param name="g">grafika</param>
        /// <param name="tekst">tablica tekstów</param>
        /// <param name="font">font</param>
        /// <param name="rect">obszar wyrównania</param>
        /// <param name="BlokWyrH">wyrównanie poziome bloku</param>
        /// <param name="BlokWyrV">wyrónanie pionowe w bloku</param>
        /// <param name="TextWyrH">wyrównanie poziome tekstów w bloku</param>
        /// <param name="MarginH">dodatkowy poziomy margines</param>
        /// <param name="MarginV">dodatkowy pionowy margines</param>
        /// <param name="blokRect">if out : wyrównany obszar</param>
        /// <returns>opszary wyrównanych tekstów</returns>
        public static Rectangle[] WyrownajBlok(
            Graphics g,
            string[] tekst,
            Font font,
            Rectangle rect,
            THorizontalTextAlign BlokWyrH,
            TVerticalTextAlign BlokWyrV,
            int MarginH,
            int MarginV,
            THorizontalTextAlign TextWyrH,
            out Rectangle blokRect)
        {
            // Each entry first holds only its line's measured size at origin 0,0, and the second
            // loop replaces it with the final position.
            Rectangle[] txtRect = new Rectangle[tekst.Length];
            int sdy;
            int sdx;
            int kal;

            SizeF size;

            sdy = 0;
            sdx = 0;
            // The block is as wide as its widest line and as tall as the sum of the truncated line
            // heights; an empty array gives a 0 by 0 block aligned in rect and an empty result.
            for (kal = 0; kal < tekst.Length; kal++)
            {
                size = g.MeasureString(tekst[kal], font);
                sdx = Math.Max(sdx, (int)size.Width);
                sdy += (int)size.Height;
                txtRect[kal] = new Rectangle(0, 0, (int)size.Width, (int)size.Height);
            }

            // Places the whole block as one box, so blokRect gets width sdx and height sdy at the
            // aligned position.
            blokRect = WyrownajTekst(g, sdx, sdy, font, rect
                    , BlokWyrH, BlokWyrV
                    , MarginH, MarginV);

            //wyrównany obszar bloku
            Rectangle wyrRect = blokRect;

            int dy;
            for (kal = 0; kal < tekst.Length; kal++)
            {
                dy = txtRect[kal].Height;
                txtRect[kal] = Proc.WyrownajTekst(g, txtRect[kal].Width, txtRect[kal].Height, font, wyrRect
                    , TextWyrH, TVerticalTextAlign.Top, 0, 0);
                wyrRect.Y += dy;
            }

            return txtRect;
        }
        //------------------------------------------------------------
        public static List<string> RozdzielTekst(string Tekst, string dz)
        {
            return RozdzielTekst(Tekst, dz, true);
        }
        //------------------------------------------------------------
        public static List<string> RozdzielTekst(string Tekst, string dz, bool TrimLine)
        {
            List<string> res = new List<string>();
            int kal;

            // Cuts the text at each occurrence of dz, from the left; adjacent delimiters produce
            // empty pieces, and an empty tail after the last delimiter is dropped. With TrimLine
            // the rest of the text is trimmed after each cut, so the first piece keeps its spaces,
            // later pieces lose their leading ones, and the last piece also loses its trailing
            // ones. Example: "a; b;;c " with ";" gives "a", "b", "", "c".
            while (true)
            {
                kal = Tekst.IndexOf(dz);
                if (kal < 0)
                {
                    if (Tekst != "")
                        res.Add(Tekst);
                    break;
                }

                res.Add(Tekst.Substring(0, kal));
                // Removes the piece together with its delimiter; Math.Max keeps each step at least
                // one character long.
                Tekst = Tekst.Remove(0, kal + Math.Max(dz.Length, 1));

                if (TrimLine)
                    Tekst = Tekst.Trim();
            }

            return res;
        }
        //------------------------------------------------------------
        public static string PodajKatalogProgramu()
        {
            // Returns the directory of the assembly file from PodajPlikProgramu, without a
            // trailing separator.
            return Path.GetDirectoryName(PodajPlikProgramu());
        }
        //------------------------------------------------------------
        public static String PodajPlikProgramu()
        {
            // Location is the path of the assembly that contains this code, not necessarily
            // the location of the starting program.
            return Assembly.GetExecutingAssembly().Location;
        }
        //---------------------------------------------------------------
        public static void ZaladujAssemblies()
        {
            String s_dir;
            DirectoryInfo dirInfo;
            FileInfo[] dllinfo;

            // Searches only the top level of that directory for .dll files; subfolders are not
            // scanned.
            s_dir = Path.GetDirectoryName(PodajPlikProgramu());
            dirInfo = new DirectoryInfo(s_dir);
            dllinfo = dirInfo.GetFiles("*.dll");

            for (int i = 0; i < dllinfo.Length; i++)
            {
                // A file that fails to load, such as a native library, is skipped without a word
                // so that the rest still load, and nothing reports which files failed.
                try
                {
                    Assembly.LoadFrom(dllinfo[i].FullName);
                }
                catch { };
            }
        }
        //---------------------------------------------------------------
        public static void Hourglass(bool Pokaz)
        {
            // Sets only Cursor.Current, so the caller must pass false again when the work ends to
            // bring back the default cursor.
            if (Pokaz)
                Cursor.Current = Cursors.WaitCursor;
            else
                Cursor.Current = Cursors.Default;
        }
        //----------------------------------------------------------------
        public static String Dopisz(String tekst, String co, int dlugosc, bool NaPoczatku)
        {
            // An empty filler would never lengthen the text, so the text is returned as is; text
            // already at or beyond dlugosc is also returned unchanged and never cut.
            if (co.Length < 1) return tekst;
            // Adds whole copies of co, so with a filler longer than one character the result can
            // exceed dlugosc: padding "7" to length 4 with "ab" at the start gives "abab7",
            // because each pass adds two characters.
            while (tekst.Length < dlugosc)
            {
                if (NaPoczatku) tekst = co + tekst;
                else tekst += co;
            }
            return tekst;
        }
        //------------------------------------------------------------------------------
        //2pi R       * X  stop
        //------- =  ----  ---
        //  360      grad rad
        public static double DegToRad(double angle)
        {
            // For example, 90 degrees gives Math.PI / 2, about 1.5708.
            return Math.PI * angle / 180;
        }
        //------------------------------------------------------------------------------
        public static double RadianToDegree(double angle)
        {
            // Inverse of DegToRad: Math.PI gives 180.
            return angle * (180.0 / Math.PI);
        }
        //---------------------------------------------------
        public static XmlElement XmlElementAdd(XmlElement nParent, string Nazwa, string Wart)
        {
            XmlElement nOut;

            // The parent's own document creates the element, so it can be appended without
            // importing it; it goes after any existing children and is returned so callers can
            // nest more elements under it.
            nOut = nParent.OwnerDocument.CreateElement(Nazwa);
            nOut.InnerText = Wart;
            nParent.AppendChild(nOut);
            return nOut;
        }

        public static XmlElement XmlElementAdd(XmlElement nParent, string Nazwa, int Wart)
        {
            return XmlElementAdd(nParent, Nazwa, Wart.ToString());
        }

        public static XmlElement XmlElementAdd(XmlElement nParent, string Nazwa, double Wart)
        {
            // Formats with the current culture, so the separator may be a comma; StrToExtDef
            // accepts either mark when reading the value back.
            return XmlElementAdd(nParent, Nazwa, Wart.ToString());
        }

        public static XmlElement XmlElementAdd(XmlElement nParent, string Nazwa, bool Wart)
        {
            // Writes "True" or "False", which Convert.ToBoolean in the matching XmlNodeToValueDef
            // overload reads back.
            return XmlElementAdd(nParent, Nazwa, Wart.ToString());
        }

        public static XmlElement XmlElementAdd(XmlElement nParent, string Nazwa)
        {
            // Creates an element with empty text, which can serve as the parent for further calls.
            return XmlElementAdd(nParent, Nazwa, "");
        }
        //---------------------------------------------------
        public static Boolean XmlNodeToValueDef(XmlNode n, bool dfWart)
        {
            Boolean Wart = dfWart;

            // Only a missing node yields dfWart; text that Convert.ToBoolean cannot read,
            // including an empty element, throws instead of falling back.
            if (n != null) Wart = Convert.ToBoolean(n.InnerText);
            return Wart;
        }

        public static double XmlNodeToValueDef(XmlNode n, double dfWart)
        {
            double Wart = dfWart;
            // Both a missing node and text that cannot be parsed give dfWart, because StrToExtDef
            // catches parse errors.
            if (n != null) Wart = StrToExtDef(n.InnerText, dfWart);
            return Wart;
        }

        public static int XmlNodeToValueDef(XmlNode n, int dfWart)
        {
            int Wart = dfWart;
            // Falls back to dfWart for a missing node and for text StrToIntDef rejects, such as
            // "12.5".
            if (n != null) Wart = StrToIntDef(n.InnerText, dfWart);
            return Wart;
        }

        public static String XmlNodeToValueDef(XmlNode n, String dfWart)
        {
            String Wart = dfWart;

            // A present but empty element returns "" rather than dfWart.
            if (n != null)
                Wart = n.InnerText;
            return Wart;
        }
        //---------------------------------------------------------------
        public static double StrToExtDef(string Tekst, double dfWart)
        {
            //sprawdz znak dziesiętny
            String txt;

            try
            {
                // Both ',' and '.' become the current separator before parsing with the current
                // culture, so "3.25" and "3,25" both give 3.25 in any culture; text holding both
                // marks, such as grouped thousands, ends up with two separators and falls back to
                // dfWart.
                txt = DecimalSeparatorStr(Tekst);
                return Convert.ToDouble(txt);
            }
            catch
            {
                return dfWart;
            }
        }
        //---------------------------------------------------------------
        public static int StrToIntDef(String Tekst, int dfWart)
        {
            try
            {
                // Any failure, such as letters, a fraction or a value beyond the int range,
                // returns dfWart.
                return Convert.ToInt32(Tekst);
            }
            catch
            {
                return dfWart;
            }
        }
        //---------------------------------------------------------------
        public static string DecimalSeparatorStr(string Tekst)
        {
            string res;

            res = Tekst.Replace(",", DecimalSeparator);
            res = res.Replace(".", DecimalSeparator);
            return res;
        }
        //---------------------------------------------------------------
        public static bool Pytanie(String Tresc, String Tytul)
        {
            // Yes is preselected as the default button, and any result other than Yes returns
            // false.
            return MessageBox.Show(Tresc, Tytul, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes;
        }
        public static bool Pytanie(String Tresc)
        {
            return Pytanie(Tresc, "Pytanie");
        }

        public static double SkalujExt(double Wart, double WartMin, double WartMax, double ZakMin, double ZakMax)
        {
            double res = ZakMin;

            // A source or target range of zero width returns ZakMin, which also avoids dividing by
            // zero.
            if (WartMin == WartMax) return res;
            if (ZakMin == ZakMax) return res;

            Wart -= WartMin;
            WartMax -= WartMin;

            // Maps the value linearly, with no clamping: 5 in 0..10 onto 100..200 gives 5 / 10 *
            // 100 + 100 = 150, while 15 gives 250; reversed ranges work too, because only
            // differences are used.
            res = Wart / WartMax * (ZakMax - ZakMin) + ZakMin;
            return res;
        }

        //---------------------------------------------
        public static void DataGrid_ColWidths_Zapisz(XmlElement nM, System.Windows.Forms.GridColumnStylesCollection cols)
        {
            XmlElement nCol;

            int nc;
            int kal;

            if (nM == null)
                return;

            if (cols == null)
                return;

            // RemoveAll drops all children and attributes of nM, so entries left from a grid that
            // had more columns do not remain.
            nM.RemoveAll();

            nc = cols.Count;
            for (kal = 0; kal < nc; kal++)
            {
                // Elements are named col_0, col_1 and so on, in column order;
                // DataGrid_ColWidths_Czytaj reads them back by position, not by name.
                nCol = nM.OwnerDocument.CreateElement(String.Format("col_{0}", kal));
                nCol.InnerText = cols[kal].Width.ToString();
                nM.AppendChild(nCol);
            }
        }
        //---------------------------------------------
        public static void DataGrid_ColWidths_Czytaj(XmlNode nM, System.Windows.Forms.GridColumnStylesCollection cols)
        {
            XmlNode nCol;

            int nc;
            int kal;

            if (nM == null)
                return;

            if (cols == null)
                return;

            // Restores only as many columns as both sides have; extra saved entries and extra grid
            // columns are left alone, and text that cannot be parsed keeps the column's current
            // width.
            nc = Math.Min(cols.Count, nM.ChildNodes.Count);
            for (kal = 0; kal < nc; kal++)
            {
                nCol = nM.ChildNodes[kal];
                if (nCol != null)
                {
                    cols[kal].Width = StrToIntDef(nCol.InnerText, cols[kal].Width);
                }
            }
        }
        //---------------------------------------------------------------
        public static uint ForcePower()
        {
            // Requests the On power state with no state name and with POWER_FORCE, and returns the
            // raw result code of SetSystemPowerState for the caller to check.
            return (Win32.SetSystemPowerState(IntPtr.Zero, (uint)Win32.SystemPowerStates.On, Win32.POWER_FORCE));
        }
        //---------------------------------------------------------------
        public static uint SoftReset()
        {
            // Makes the same call with the Reset flag and passes the result code back unchanged.
            return (Win32.SetSystemPowerState(IntPtr.Zero, (uint)Win32.SystemPowerStates.Reset, Win32.POWER_FORCE));
        }
        //---------------------------------------------------------------

    }
}
