using System.Collections.Generic;
using System.Linq;
using Formatting;
using ValdaLor.Forms;

namespace MiviZo.PersonManage
{
    /// <summary>
    /// The attendance of one forming: its class's enrolled members added at once, each marked
    /// present or absent (absent rows in the disabled colour), and delete.
    /// </summary>
    public class FormingDetailListForm : ListForm
    {
        private readonly Forming forming;
        private List<FormingDetail> rows;

        public FormingDetailListForm(Forming forming)
        {
            this.forming = forming;
            Name = "FormingDetailListForm";
            Text = "حضور و غیاب " + forming.ClassInfo.Name + " " + DateFormatter.Convert(forming.Date);
            AddButton("btnAddMembers", "افزودن اعضای کلاس", (s, e) => AddMembers(), false);
            AddStatusSwitch<FormingDetail>(x => x.IsPresent, SwitchPresent, "btnPresent", "حاضر / غایب");
            AddButton("btnDelete", "حذف", (s, e) => DeleteSelected(id => "", id => FormingDetail.Delete(id)), true);
            AddColumns("PersonInfo.Code", "کد", "PersonInfo.Name", "نام", "IsPresent", "وضعیت");
            listView1.AllColumns[2].AspectToStringConverter = x => (bool)x ? "حاضر" : "غایب";
            Init(this);
        }

        protected override void FillMethod()
        {
            ShowRows(rows = FormingDetail.GetList(forming.ID, null));
        }

        /// <summary>
        /// Adds, absent, the class's members who are not in the list yet.
        /// </summary>
        private void AddMembers()
        {
            List<int> people = PersonClass.GetList(forming.ClassInfo.ID).Select(x => x.PersonInfo.ID).Except(rows.Select(x => x.PersonInfo.ID)).ToList();
            if (people.Count == 0)
            {
                Refuse("عضو دیگری در این کلاس ثبت نام نکرده است");
                return;
            }
            FormingDetail.InsertGroup(forming.ID, people);
            FillMethod();
        }

        private static void SwitchPresent(int id)
        {
            FormingDetail item = FormingDetail.Get(id);
            item.IsPresent = !item.IsPresent;
            FormingDetail.Update(item);
        }
    }
}
