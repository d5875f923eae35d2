/*
 * Models a labelled cell token that holds text, a CellKind, a weight, a spacing and a suffix, plus
 * a caption and scale derived in the constructor. The constructor first picks a caption from
 * Resources2.StringTable and a scale by kind. Then, when a non-blank suffix is given, it splices
 * that suffix into the caption. Spacing is only set through SetSpacing after construction.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Web;
using System.Media;
using Color = System.Drawing.Color;
namespace App.Tokens 
{
internal class LabeledToken 
{
private string text;
private CellKind kind;
private int weight;
private int spacing;
public string Text
{
get{ return text;}
set{ text = value;}
}
public CellKind Type
{
get{ return kind;}
set{ kind = value;}
}
public int GetWeight()
 {
return weight;
 }
public void SetWeight(int value)
 {
weight=value;
 }
public int GetSpacing()
 {
return spacing;
 }
public void SetSpacing(int value)
 {
spacing=value;
 }
public string GetCaption()
 {
return caption;
 }
public void SetCaption(string value)
 {
caption=value;
 }
public int GetScale()
 {
return scale;
 }
public void SetScale(int value)
 {
scale=value;
 }
public string GetSuffix()
 {
return suffix;
 }
public void SetSuffix(string value)
 {
suffix=value;
 }
/// <summary>
/// Field initializers run before either constructor body, so a kind the switch does not list keeps
/// an empty caption and a scale of 4.
/// </summary>
private string caption = "";
private int scale = 4;
private string suffix = "";
/// <summary>
/// Passes an empty suffix, so the suffix step in the full constructor is skipped and the caption
/// stays as chosen by kind.
/// </summary>
public LabeledToken(string text, CellKind kind, int weight)
        :
        this(text, kind, weight, "")
        {
 }
public LabeledToken(string text, CellKind kind, int weight, string suffix)
        {
        Text = text;
        Type = kind;
        SetWeight(weight);
        SetSuffix(suffix);
        // Numeric, money and text kinds get scale 4, while date and time kinds get scale 3.
        switch(kind) 
            {
            case CellKind.Number:
                SetCaption(Resources2.StringTable.Lookup(1579218386 << 2 ^ 2021850240));
                SetScale(4);
                break;
            case CellKind.Integer:
                SetCaption(Resources2.StringTable.Lookup(84131511 ^ 84132435));
                SetScale(4);
                break;
            case CellKind.Money:
                SetCaption(Resources2.StringTable.Lookup(unchecked(-124909366 + 2041334243) ^ 1916500301));
                SetScale(4);
                break;
            case CellKind.Text:
                // Text kind takes no caption, but a suffix can still make the caption non-empty
                // below.
                SetCaption("");
                SetScale(4);
                break;
            case CellKind.Percent:
                SetCaption(Resources2.StringTable.Lookup(unchecked(-(1693002687)) ^ -1692926023));
                SetScale(4);
                break;
            case CellKind.Quantity:
                SetCaption(Resources2.StringTable.Lookup(-1691478827 >> 4 ^ -105657051));
                SetScale(4);
                break;
            case CellKind.Amount:
                SetCaption(Resources2.StringTable.Lookup(-8126844 ^ -8203696));
                SetScale(4);
                break;
            case CellKind.Date:
                SetCaption(Resources2.StringTable.Lookup(1508667372 ^ 1508646864));
                SetScale(3);
                break;
            case CellKind.Time:
                SetCaption(Resources2.StringTable.Lookup(~1591802442 ^ -1591859031));
                SetScale(3);
                break;
            case CellKind.DateTime:
                SetCaption(Resources2.StringTable.Lookup(-1754510981 ^ -1754438577));
                SetScale(3);
                break;
            case CellKind.ShortDate:
                SetCaption(Resources2.StringTable.Lookup(unchecked(-716389800 + -112435898) ^ -828805174));
                SetScale(3);
                break;
            case CellKind.LongDate:
                SetCaption(Resources2.StringTable.Lookup(unchecked(-(-1396360715)) ^ 1396435783));
                SetScale(3);
                break;
            case CellKind.MonthYear:
                SetCaption(Resources2.StringTable.Lookup(-381975925 >> 4 ^ -23947956));
                SetScale(3);
                break;
            }
        // A suffix made only of whitespace counts as no suffix.
        if (!string.IsNullOrEmpty(GetSuffix().Trim()))
            {
            // The check ignores case because the caption is lowercased before the search.
            if (!GetCaption().ToLower().Contains(Resources2.StringTable.Lookup(350225000 ^ 350301972)))
                {
                // When the caption lacks the looked-up text, the suffix is appended between two
                // looked-up strings, and the return skips the trimming branch below.
                SetCaption(GetCaption() + 
                        Resources2.StringTable.Lookup(-1275435421 ^ -1275376657) + GetSuffix() + 
                        Resources2.StringTable.Lookup(unchecked(-697939460 + 2087301265) ^ 1389287203));
                return;
                }
            // When the caption contains the looked-up text, its last character is dropped before
            // the suffix and its surrounding strings are added, so a 10-character caption keeps
            // only its first 9 characters.
            SetCaption(GetCaption().Substring(0, GetCaption().Length - 
                                           1) + 
                                           Resources2.StringTable.Lookup(1482816939 << 5 ^ 205428950) + 
                                           GetSuffix() + 
                                           Resources2.StringTable.Lookup(746483386 ^ 746537840));
            }
 }
}
}
