// Stand-in for the MdiTabStrip control (outside code that no registry serves): a strip with
// one tab for each MDI child of the form it sits on; a tab activates its window, and the
// strip says when a tab is added or removed.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ValdaLor.MdiTabStrip
{
    public enum MdiChildWindowState
    {
        Normal,
        Maximized
    }

    public class MdiTabStripTabEventArgs : EventArgs
    {
        public MdiTabStripTabEventArgs(Button tab)
        {
            Tab = tab;
        }

        public Button Tab { get; private set; }
    }

    public class MdiTabStrip : FlowLayoutPanel, ISupportInitialize
    {
        public delegate void MdiTabAddedEventHandler(object sender, MdiTabStripTabEventArgs e);
        public delegate void MdiTabRemovedEventHandler(object sender, MdiTabStripTabEventArgs e);

        public event MdiTabAddedEventHandler MdiTabAdded;
        public event MdiTabRemovedEventHandler MdiTabRemoved;

        private readonly Dictionary<Form, Button> tabs = new Dictionary<Form, Button>();
        private Form owner;

        public MdiTabStrip()
        {
            FlowDirection = FlowDirection.RightToLeft;
        }

        public Font ActiveTabFont { get; set; }
        public Font InactiveTabFont { get; set; }
        public Font MouseOverTabFont { get; set; }
        public Image MdiNewTabImage { get; set; }
        public MdiChildWindowState MdiWindowState { get; set; }
        public string NewTabToolTipText { get; set; }

        public ICollection<Button> Tabs
        {
            get { return tabs.Values; }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            if (owner != null)
            {
                owner.MdiChildActivate -= OnMdiChildActivate;
            }
            owner = FindForm();
            if (owner != null)
            {
                owner.MdiChildActivate += OnMdiChildActivate;
            }
        }

        private void OnMdiChildActivate(object sender, EventArgs e)
        {
            Form child = owner.ActiveMdiChild;
            if (child != null && !tabs.ContainsKey(child))
            {
                Button tab = new Button { Text = child.Text, AutoSize = true, Tag = child };
                tab.Click += (s, a) => child.Activate();
                tab.MouseEnter += (s, a) => tab.Font = MouseOverTabFont ?? tab.Font;
                tab.MouseLeave += (s, a) => tab.Font = (owner.ActiveMdiChild == child ? ActiveTabFont : InactiveTabFont) ?? tab.Font;
                tabs.Add(child, tab);
                Controls.Add(tab);
                child.FormClosed += (s, a) =>
                {
                    tabs.Remove(child);
                    Controls.Remove(tab);
                    MdiTabRemoved?.Invoke(this, new MdiTabStripTabEventArgs(tab));
                };
                if (MdiWindowState == MdiChildWindowState.Maximized)
                {
                    child.WindowState = FormWindowState.Maximized;
                }
                MdiTabAdded?.Invoke(this, new MdiTabStripTabEventArgs(tab));
            }
            foreach (KeyValuePair<Form, Button> pair in tabs)
            {
                pair.Value.Text = pair.Key.Text;
                pair.Value.Font = (pair.Key == child ? ActiveTabFont : InactiveTabFont) ?? pair.Value.Font;
            }
        }
    }
}
