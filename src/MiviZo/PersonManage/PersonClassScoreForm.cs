/*
 * Shows one enrolment's person and class names with its score in an editable box, and on Save
 * passes the box's text back as the score and closes. The enrolment is read once in the
 * constructor, and the save goes by the id kept in the field.
 */
using System;
using System.Windows.Forms;
using ValdaLor.Forms;

namespace MiviZo.PersonManage
{
    /// <summary>
    /// The score of one enrolment, shown and saved.
    /// </summary>
    public class PersonClassScoreForm : LocalForm
    {
        private readonly int personClassId;
        private readonly TextBox txtScore = new TextBox { Name = "txtScore", Width = 200 };
        private readonly Button btnSave = new Button { Name = "btnSave", Text = "ذخیره" };

        public PersonClassScoreForm(int personClassId)
        {
            this.personClassId = personClassId;
            // The enrolment is read only to fill the label and the box, and nothing from this
            // object is kept past the constructor.
            PersonClass pc = PersonClass.Get(personClassId);
            FlowLayoutPanel panel = new FlowLayoutPanel { Dock = DockStyle.Fill, Padding = new Padding(8) };
            panel.Controls.AddRange(new Control[] { new Label { Text = pc.PersonInfo.Name + " - " + pc.ClassInfo.Name, AutoSize = true }, txtScore, btnSave });
            Controls.Add(panel);
            txtScore.Text = pc.Score;
            btnSave.Click += btnSave_Click;
            ClientSize = new System.Drawing.Size(320, 90);
            Name = "PersonClassScoreForm";
            Text = "نمره";
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // Only the spaces around the text are trimmed before it is passed on as the score.
            PersonClass.SetScore(personClassId, txtScore.Text.Trim());
            Close();
        }
    }
}
