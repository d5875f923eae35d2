using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace ValdaLor.Controls
{
    /// <summary>
    /// Checks a form's required controls in the order they were marked: ValidatePro lets the
    /// form check each one itself; the default check asks for a non-empty text. The first
    /// control refused shows its message and takes the focus.
    /// </summary>
    public class ValidatorExtender : Component
    {
        private readonly List<Control> required = new List<Control>();

        public event EventHandler<ValidateProEventArgs> ValidatePro;

        public ValidatorExtender()
        {
        }

        public ValidatorExtender(IContainer container)
        {
            container.Add(this);
        }

        public void SetRequired(Control control, bool value)
        {
            required.Remove(control);
            if (value)
            {
                required.Add(control);
            }
        }

        public bool Validate()
        {
            foreach (Control control in required)
            {
                ValidateProEventArgs e = new ValidateProEventArgs(control);
                ValidatePro?.Invoke(this, e);
                if (e.PerformDefault && control.Text.Trim() == "")
                {
                    e.ValidateOK = false;
                    e.ErrorString = "لطفاً این مورد را تکمیل کنید";
                }
                if (!e.ValidateOK)
                {
                    control.Focus();
                    MessageBoxFa.Show(e.ErrorString, "خطا", MessageBoxFaButtons.OK, MessageBoxFaIcon.Error);
                    return false;
                }
            }
            return true;
        }
    }
}
