/*
 * Static helpers used by the forms. They refill several kinds of combo box from entity, string or
 * person lists while keeping the current selection, format dates and signed amounts, and look up
 * entities by ID. They also pair the opening and closing of the main database connection and run a
 * confirmed delete over the selected rows. Each Fill method remembers the selected ID or text,
 * clears and re-adds the items, then reselects the matching entry or leaves none selected.
 */
using App.Config;
using App.Database;
using MiviZo;
using ValdaLor.Classes;
using ValdaLor.Controls;
using ValdaLor.Forms;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Linq;
using System.Windows.Forms;
using ValdaLor.Code;
using static ValdaLor.Code.Utils;
using static ValdaLor.Controls.MessageBoxFa;

namespace ComboHelpers
{
    class ControlHelpers
    {
        /// <summary>
        /// Always starts with day, abbreviated month and year; for any display language other than
        /// English, a space and the DateFormatter.Convert result are appended.
        /// </summary>
        public static string FormatDate(DateTime pDate)
        {
            if (DisplayData.DateLanguage != (int)DateLanguages.English)
            {
                return pDate.ToString("dd MMM yyyy") + " " + Formatting.DateFormatter.Convert(pDate);
            }
            return pDate.ToString("dd MMM yyyy");
        }

        /// <summary>
        /// Only 1 to 4 have a label; every other index, including 0 and negatives, gives an empty
        /// string.
        /// </summary>
        public static string GetOptionLabel(int pIndex)
        {
            switch (pIndex)
            {
                case 1:
                    return "رایگان برای یک جلسه";
                case 2:
                    return "1200 هزار تومان در ماه";
                case 3:
                    return "1500 هزار تومان در ماه";
                case 4:
                    return "1750 هزار تومان در ماه";
                default:
                    return "";
            }
        }
        /// <summary>
        /// Returns the first entity with a matching ID, or null when there is none or the array is
        /// empty.
        /// </summary>
        public static IEntity FindById(int pID, IEntity[] pList)
        {
            return pList.FirstOrDefault(item =>  item.ID == pID);
        }

        /// <summary>
        /// Returns the first matching position or -1; for example, IDs {5, 9, 9} with pID 9 give 1.
        /// </summary>
        public static int IndexOfId(int pID, IEntity[] pList)
        {
            for (int i = 0; i < pList.Length; i++)
            {
                if (pList[i].ID == pID)
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Opens the main connection only if it is not open and reports whether it did, so that
        /// passing the result to CloseIfOpened leaves a connection opened elsewhere untouched.
        /// </summary>
        public static bool OpenIfClosed()
        {
            bool wasClosed = DatabaseHelper.MainConnection.State != ConnectionState.Open;
            if (wasClosed)
            {
                Utils.OpenConnection();
            }
            return wasClosed;
        }

        public static void CloseIfOpened(bool pWasClosed)
        {
            if (pWasClosed)
            {
                DatabaseHelper.MainConnection.Close();
            }
        }

        /// <summary>
        /// The four FillEntity methods share these steps and differ only in the combo type. Each
        /// item must implement IEntity and is added as a new Entity built from its ID and ToString
        /// text, not as the list's own object.
        /// </summary>
        public static void FillEntityToolStripCompletionCombo<T>(List<T> pItems, ref EasyCompletionToolStripComboBox pCombo)
        {
            // The selected item must be an IEntity; with nothing selected, -1000 is used, so an
            // item whose ID is -1000 would become selected.
            var last = ((IEntity)pCombo.SelectedItem)?.ID ?? -1000;
            int newIndex = -1;
            pCombo.Text = "";
            pCombo.Items.Clear();
            foreach (T i in pItems)
            {
                IEntity entity = i as IEntity;
                pCombo.Items.Add(new Entity(entity.ID, entity.ToString()));
                // A later duplicate overwrites newIndex; for example, IDs {3, 7, 7} with 7
                // previously selected give index 2.
                if (entity.ID == last) newIndex = pCombo.Items.Count - 1;
            }
            // -1 leaves nothing selected when the previous entry is absent from the new list.
            pCombo.SelectedIndex = newIndex;
        }

        public static void FillEntityToolStripCombo<T>(List<T> pItems, ref ToolStripComboBox pCombo)
        {
            var last = ((IEntity)pCombo.SelectedItem)?.ID ?? -1000;
            int newIndex = -1;
            pCombo.Text = "";
            pCombo.Items.Clear();
            foreach (T i in pItems)
            {
                IEntity entity = i as IEntity;
                pCombo.Items.Add(new Entity(entity.ID, entity.ToString()));
                if (entity.ID == last) newIndex = pCombo.Items.Count - 1;
            }
            pCombo.SelectedIndex = newIndex;
        }

        public static void FillEntityCompletionCombo<T>(List<T> pItems, ref EasyCompletionComboBox pCombo)
        {
            var last = ((IEntity)pCombo.SelectedItem)?.ID ?? -1000;
            int newIndex = -1;
            pCombo.Text = "";
            pCombo.Items.Clear();
            foreach (T i in pItems)
            {
                IEntity entity = i as IEntity;
                pCombo.Items.Add(new Entity(entity.ID, entity.ToString()));
                if (entity.ID == last) newIndex = pCombo.Items.Count - 1;
            }
            pCombo.SelectedIndex = newIndex;
        }

        public static void FillEntityCombo<T>(List<T> pItems, ref ComboBox pCombo)
        {
            var last = ((IEntity)pCombo.SelectedItem)?.ID ?? -1000;
            int newIndex = -1;
            pCombo.Text = "";
            pCombo.Items.Clear();
            foreach (T i in pItems)
            {
                IEntity entity = i as IEntity;
                pCombo.Items.Add(new Entity(entity.ID, entity.ToString()));
                if (entity.ID == last) newIndex = pCombo.Items.Count - 1;
            }
            pCombo.SelectedIndex = newIndex;
        }

        /// <summary>
        /// The FillString methods remember the selection as text and reselect it by exact,
        /// case-sensitive equality; with nothing selected the text is empty, so an empty string in
        /// pItems would become selected.
        /// </summary>
        public static void FillStringCombo(List<string> pItems, ref ComboBox pCombo)
        {
            var last = pCombo.SelectedItem?.ToString() ?? "";
            int newIndex = -1;
            pCombo.Text = "";
            pCombo.Items.Clear();
            foreach (string i in pItems)
            {
                pCombo.Items.Add(i);
                if (i == last) newIndex = pCombo.Items.Count - 1;
            }
            pCombo.SelectedIndex = newIndex;
        }

        public static void FillStringCompletionCombo(List<string> pItems, ref EasyCompletionComboBox pCombo)
        {
            var last = pCombo.SelectedItem?.ToString() ?? "";
            int newIndex = -1;
            pCombo.Text = "";
            pCombo.Items.Clear();
            foreach (string i in pItems)
            {
                pCombo.Items.Add(i);
                if (i == last) newIndex = pCombo.Items.Count - 1;
            }
            pCombo.SelectedIndex = newIndex;
        }

        public static void FillStringToolStripCompletionCombo(List<string> pItems, ref EasyCompletionToolStripComboBox pCombo)
        {
            var last = pCombo.SelectedItem?.ToString() ?? "";
            int newIndex = -1;
            pCombo.Text = "";
            pCombo.Items.Clear();
            foreach (string i in pItems)
            {
                pCombo.Items.Add(i);
                if (i == last) newIndex = pCombo.Items.Count - 1;
            }
            pCombo.SelectedIndex = newIndex;
        }

        /// <summary>
        /// Copies pFileName over pNewFileName and loads the copy; a null or empty name or a missing
        /// source leaves no background.
        /// </summary>
        public static void SetBackgroundImage(ToolStripItem pImage, string pFileName, string pNewFileName)
        {
            // The old image is disposed on every path, before any new image is loaded.
            pImage.BackgroundImage?.Dispose();
            if (string.IsNullOrEmpty(pFileName))
            {
                pImage.BackgroundImage = null;
            }
            else
            {
                if (File.Exists(pFileName))
                {
                    // A failed copy or load is ignored and leaves the item with no background
                    // image.
                    try
                    {
                        File.Copy(pFileName, pNewFileName, true);
                        // Image.FromFile keeps its file open, so loading the copy leaves pFileName
                        // itself unlocked.
                        pImage.BackgroundImage = Image.FromFile(pNewFileName);
                    }
                    catch
                    {
                        pImage.BackgroundImage = null;
                    }
                }
                else
                {
                    pImage.BackgroundImage = null;
                }
            }
        }

        /// <summary>
        /// Exactly zero gives a fixed word; -2500 gives ToNumberString(2500, true) plus the
        /// negative suffix, while positive amounts keep their sign-free value with the other
        /// suffix.
        /// </summary>
        public static string FormatSignedNumber(double pAmount)
        {
            string s = "تسویه";
            if (pAmount > 0)
            {
                s = Utils.ToNumberString(pAmount, true) + " بهکار";
            }
            else if (pAmount < 0)
            {
                s = Utils.ToNumberString(Math.Abs(pAmount), true) + " بدهکار";
            }
            return s;
        }

        /// <summary>
        /// The ref call can only change the local variable, never pCombo.
        /// </summary>
        public static void FillPersonToolStripCombo(ref EasyMultiColumnToolStripComboBox pCombo, List<Person> pItems)
        {
            var myCombo = pCombo.ComboBox;
            FillPersonCombo(ref myCombo, pItems);
        }

        public static void FillPersonCombo(ref EasyMultiColumnComboBox pCombo, List<Person> pItems)
        {
            // The selected row's Value must parse as an integer, and -1000 is used when nothing is
            // selected.
            var last = pCombo.SelectedItem != null ? int.Parse(pCombo.SelectedItem.Value) : -1000;
            int newIndex = -1;
            // One row per person, with columns in header order; the group column is empty when
            // GroupInfo is null.
            string[,] values = new string[pItems.Count, 5];
            for (int i = 0; i < pItems.Count; i++)
            {
                values[i, 0] = pItems[i].ID.ToString();
                values[i, 1] = pItems[i].Name;
                values[i, 2] = pItems[i].GroupInfo == null ? "" : pItems[i].GroupInfo.Name;
                values[i, 3] = pItems[i].Code;
                values[i, 4] = pItems[i].Mobile;
                if (pItems[i].ID == last) newIndex = i;
            }

            // Both branches pass the same headers and rows and differ only in the second array,
            // chosen by whether the software is Club, Fitness or Academy.
            if (ClubConfiguration.SelectedSoftware == Constants.Softwares.Club 
                || ClubConfiguration.SelectedSoftware == Constants.Softwares.Fitness 
                || ClubConfiguration.SelectedSoftware == Constants.Softwares.Academy)
            {
                pCombo.SetData(new[] { "ID", "نام و نام خانوادگی", "گروه", "کد", "همراه" }, new[] { "", "<<4500640||*1770;=?٘\\догsлыcьfosħ|ŏłơƖnŅǬǠǾăọ灁ɪ笠ɮ樢犦¦ʖʜ¬ϰҨҾԠԆ戞߈ߎ犦ࡪॾिकरोغܲ瘼‴⁆⁐犏䀎䄐䈈犀䌘䐍倇临䐥摡Π۪ں۰۴۸ןֻװ־ݰفݪ܈ˠݦ؞Ԩߞݪݭڰْ˒Ԕ૨ૺŮ୎୘const.Softwares.Academy80?87<;9:@?<;@8||UR0\"1\"1%4\"%4\"138\"9\"||;:;856324)460\"6.460\"205\"1+7\"205\"160\"16-560\"3=)=1.,0594\"|৸ঢܪճ檲⸾ം檈ᴎᄆ㠀g氳氨暘氜缗޶ढߨߦ催㝷塅￙缋斯׷殫彟дײ栭߷㑼ߒϞอҺ੤࿬ࠄᾗꂃꦭ鶫ăᓧ、ﬣ簟哓੘෠佨楘畒漊䖠▆透漊㡆졢挚瀊荜漦捫摭摭掌ۘᓀ𨗞ꁟҘඦஒ᐀ௌ帖䗈瀔簩憂챔瀎瀘碂昊Ԓǐ~ɾπΐǮ苀貐譤艠覤Ќৼনঀ贈ᄲ氮砾޸ॾ㸌ঽষਞଆଂ崄尞崰娚ୀߌցնގଷ緮৖୔଼෮ข३൰ҼਸྏຘԾඹ෭့閍ƿЬژоౕౖͬ֌౵఑౿ర఍ʩ౴డळǆཔ˜ࠀཤವᓄೀۢཇ།།།ྟ䂏∅╎⣘ᖣ⃮⃡●ᣐᑨᬌ椪⫪⃒⃬▉ⲷ⭅ᣬ檰楠欘⏓樱描浀汒沠ᣭᬪ獠⍑╽♅♅╹╏╌≍╰⎕⎥⏘☖ⰀԔ⶘ⶠⶌⳢⵜ⿈ᐵⴤ㿜㡪⋤楬楬犬㩪㿐㕨㉻⋙ⳑ⋙⋙Ⳡⶾ⿬ⴌⷨ⵼坜Ⲁὒ杄柘尌栆栀橚㇄⾪楔樔㇘柜⋢洐⋞挎挎㇖楘ⶔ柠楦楩⣬‘Ԕ椘掘柘垗掗椗桂゚桺枦倇栢楨ㇿ㈿׸ٺ", "ValdaLor.Code.Encryption.Factory","٠؞ږٜٓ٠ًٗٛٗٙٞٓٙٚҵسًٗٛ٦ٜٝٓٙٚٝٓمةٜٙटिहʛԀोहइ","077"}, values);
            }
            else
            {
                pCombo.SetData(new[] { "ID", "نام و نام خانوادگی", "گروه", "کد", "همراه" }, new[] { "", "<<4470640||1990110810=:||UR0\"1TUR01%TUR\"4TUR01138TUR\"9TUR0||1焸夾塆1ԙܓޗׯושك៞欰Ǝӄƾ嶼j一兔̆嶜猬廔ɦ扺ƾ䭎͊し偌嬔倌嬎僅嶜噴刁ȴ۪۰۰ָ׾׸׸۬իٮѠٮۼسңɞնކۄюޢդՆؠٸڰסף΀婤嫨嫔嫔塾୨朐岸喇塿𐩚é㨚躃𬛞𨛂fie㿸咤g冨册噂冨6ުӭ䮶儌偦崗怊㽾⅊㼰繊㿌⃖挨냘璚㣊挊娊ⱆ䋚㾚㍚㉥讬襨㈪㜢傐瞞䶂椠簐瞰ðÊÆ塀邹冨囤倰儤档", "ValdaLor.Code.Encryption.Factory", "ӌ֞єܜًٕٸٗؐٙٔհֱ֑ٙдٖ֙ږժףڕԝڜٸڗ؝ڗո٦״ڝࠈȞश͚ؖĔΘĢȞΔ„ĆĆΦȸķΚκΎ|Ț灮孫檯樄£ۮΚ֎֛֛۷                                                                                            ", "077"}, values);
            }

            // Set after SetData because newIndex refers to a row of the data just loaded.
            pCombo.SelectedIndex = newIndex;
        }

        /// <summary>
        /// An empty string from pDeleteMethod counts as success, after which pAfterDeleteMethod
        /// runs for that ID. Returns false for no rows or a declined prompt.
        /// </summary>
        public static bool ConfirmAndProcessEntities(IList pItems, Func<int, string> pDeleteMethod, Action<int> pAfterDeleteMethod)
        {
            int id;
            string message;
            ProgressWithResultsForm frm;
            int count = pItems.Count;
            switch (count)
            {
                case 0:
                    return false;
                case 1:
                    id = ((IEntity)pItems[0]).ID;
                    // pDeleteMethod runs before the prompt; a non-empty message is shown and ends
                    // with false, so only an empty result reaches the Yes/No question.
                    message = pDeleteMethod(id);
                    if (message != "")
                    {
                        Show(message, "حذف اطلاعات", MessageBoxFaButtons.OK, MessageBoxFaIcon.Information);
                        return false;
                    }
                    if (Show("از حذف ردیف مورد نظر اطمینان دارید؟", "حذف اطلاعات", MessageBoxFaButtons.YesNo, MessageBoxFaIcon.Information) == MBFDialogResult.Yes)
                    {
                        pAfterDeleteMethod(id);
                        return true;
                    }
                    return false;
                default:
                    // One prompt covers all rows, and declining returns before any backup or
                    // callback.
                    if (Show(count + " ردیف برای حذف انتخاب شده اند! آیا از حذف اطمینان دارید؟", "حذف اطلاعات", MessageBoxFaButtons.YesNo, MessageBoxFaIcon.Information) != MBFDialogResult.Yes)
                    {
                        return false;
                    }
                    DatabaseHelper.CreateBackup(DatabaseHelper.BackupFolderKind.BeforeDelete);
                    // ProgressMax equals the row count because each row gets exactly one
                    // AddResult.
                    frm = new ProgressWithResultsForm
                    {
                        Title = "حذف اطلاعات",
                        ProgressMax = pItems.Count
                    };
                    frm.Show();
                    // The foreach cast throws for any item that does not implement IEntity.
                    foreach (IEntity item in pItems)
                    {
                        id = item.ID;
                        message = pDeleteMethod(id);
                        if (message == "")
                        {
                            pAfterDeleteMethod(id);
                            message = "";
                        }
                        else if (message.StartsWith("با"))
                        {
                            // A message with this prefix still triggers the callback and is logged
                            // with a warning mark; any other message is logged without the
                            // callback.
                            pAfterDeleteMethod(id);
                            message = "⚠ " + message;
                        }
                        frm.AddResult(id, message);
                    }
                    // The batch returns true even when some rows reported messages.
                    frm.Title = "حذف اطلاعات (پایان)";
                    frm.Done();
                    return true;
            }
        }
    }
}
