/*
 * Translates English UI text into the current UI culture's language. Each control overload reads a
 * caption, header, label or text as a string and passes it through the string ToLocal. It then
 * writes the result back. That string method looks the text up in the langs table and returns the
 * input unchanged when no translation exists. AvailableLanguages lists the cultures that have
 * active rows in the same table.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using nornelio.data;
using System.Threading;
using System.Globalization;

namespace nornelio.common
{
    public static class LangHelper
    {
        public static void ToLocal(this System.Windows.Controls.DataGrid grd)
        {
            if (grd != null) 
            {
                foreach (System.Windows.Controls.DataGridColumn col in grd.Columns)
                {
                    if (col != null && col.Header != null)
                    {
                        // Headers are replaced by their string form, so a non-string header object
                        // becomes translated text.
                        col.Header = ToLocal(col.Header.ToString());
                    }
                }
            }
        }

        public static void ToLocal(this StackPanel grd)
        {
            if (grd != null && grd.Children != null)
            {
                foreach (var child in grd.Children)
                {
                    // Only direct children whose type is exactly Label are translated. Subclasses
                    // and labels inside nested panels are skipped, and labels with input bindings
                    // are left as they are.
                    if (child.GetType() == typeof(Label))
                    {
                        Label lbl = child as Label;
                        
                        if (lbl.InputBindings.Count == 0 && lbl.Content != null)
                        {
                            lbl.Content = ToLocal(lbl.Content.ToString());
                        }
                    }
                }
            }
        }

        public static void ToLocal(this Grid grd)
        {
            if (grd != null && grd.Children != null)
            {
                foreach (var child in grd.Children)
                {
                    if (child.GetType() == typeof(Label))
                    {
                        Label lbl = child as Label;
                        
                        if (lbl.InputBindings.Count == 0 && lbl.Content != null)
                        {
                            lbl.Content = ToLocal(lbl.Content.ToString());
                        }
                    }
                    else if (child.GetType() == typeof(CheckBox))
                    {
                        // Unlike the StackPanel overload, this one also translates CheckBox
                        // children, with the same exact-type and direct-child limits.
                        CheckBox chk = child as CheckBox;
                        if (chk.Content != null)
                        {
                            chk.Content = ToLocal(chk.Content.ToString());
                        }
                    }
                }
            }
        }

        public static void ToLocal(this System.Windows.Controls.Ribbon.RibbonGroup grp)
        {
            if (grp != null && grp.Header != null)
            {
                grp.Header = ToLocal(grp.Header.ToString());
            }
        }

        public static void ToLocal(this System.Windows.Controls.Ribbon.RibbonToggleButton togbtn)
        {
            if (togbtn != null && togbtn.Label != null)
            {
                togbtn.Label = ToLocal(togbtn.Label);
            }
        }

        public static void ToLocal(this Button btn)
        {
            if (btn != null && btn.Content != null)
            {
                btn.Content = ToLocal(btn.Content.ToString());
            }
        }

        public static void ToLocal(this GroupBox grp)
        {
            if (grp != null && grp.Header != null)
            {
                grp.Header = ToLocal(grp.Header.ToString());
            }
        }

        public static void ToLocal(this Label lbl)
        {
            if (lbl != null && lbl.Content != null)
            {
                lbl.Content = ToLocal(lbl.Content.ToString());
            }
        }

        public static void ToLocal(this TextBlock txt)
        {
            if (txt != null && txt.Text != null)
            {
                txt.Text = ToLocal(txt.Text);
            }
        }

        public static void ToLocal(this CheckBox chk)
        {
            if (chk != null && chk.Content != null)
            {
                chk.Content = ToLocal(chk.Content.ToString());
            }
        }

        public static void ToLocal(this TabItem tab)
        {
            if (tab != null && tab.Header != null)
            {
                tab.Header = ToLocal(tab.Header.ToString());
            }
        }

        public static string ToLocal(this string enContent)
        {
            string content = enContent;
            int lcid = Thread.CurrentThread.CurrentUICulture.LCID;

            // Culture 1033 (en-US) returns the input without any query.
            if (lcid != 1033)
            {
                // The text must equal an English row's value exactly. That row's oid is then
                // matched against enoid for the current LCID, so this costs two queries per text.
                var enLang = (from trans in Helper.DBContext.langs
                              where trans.value == enContent && trans.lcid == 1033
                              select trans).FirstOrDefault<lang>();

                if (enLang != null)
                {
                    // Example: with UI culture 1031, "Save" matching English row oid 5 and a 1031
                    // row with enoid 5 and value "Speichern" returns "Speichern".
                    var translation = (from trans in Helper.DBContext.langs
                                       where trans.enoid == enLang.oid && trans.lcid == lcid
                                       select trans.value).FirstOrDefault();

                    // A missing row at either step leaves the original text. Running this again on
                    // already translated text therefore changes nothing unless that text is also
                    // an English value.
                    if (translation != null)
                    {
                        content = translation;
                    }
                }
            }

            return content;           
        }

        public static List<CultureInfo> AvailableLanguages
        {
            get
            {
                // Queried afresh on each read, giving one entry per distinct LCID among rows with
                // status A, in no set order.
                var langs = (from trans in Helper.DBContext.langs where trans.status == "A" select trans.lcid).Distinct();

                List<CultureInfo> cultures = new List<CultureInfo>();

                foreach (var l in langs)
                {
                    // CultureInfo.GetCultureInfo throws for an LCID the system does not know.
                    cultures.Add(CultureInfo.GetCultureInfo((int)l.Value));
                }

                return cultures;
            }
        }
    }
}
