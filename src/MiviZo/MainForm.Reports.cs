/*
 * Opens report and chart windows inside the main window, one handler per menu or toolbar event.
 * Each handler builds a new form, makes this form its MDI parent and shows it non-modally, so
 * control returns to the main window at once while the child stays open inside it. The handlers
 * share no state with each other. The Dispose override releases the designer's component container
 * before handing off to the base class.
 */
using System;
using System.Windows.Forms;
using MiviZo.Charting;
using MiviZo.Report;
using ValdaLor;
using ValdaLor.Forms;
using ValdaLor.MdiTabStrip;
using PcPosClassLibrary;
using Sadad.PcPos.Core;
using WMPLib;

namespace MiviZo
{
    public partial class MainForm : LocalForm
    {
        #region Event Handlers

        #region Report Events

        /// <summary>
        /// Each call builds a fresh form and keeps no reference to it, so clicking twice opens two
        /// separate copies of the same report.
        /// </summary>
        private void OpenWorkReport(object sender, EventArgs e)
        {
            MiviZo.Report.WorkReportForm f = new MiviZo.Report.WorkReportForm();
            // MdiParent has to be set before Show; otherwise the form opens as its own top-level
            // window instead of as a child inside this one.
            f.MdiParent = this;
            f.Show();
        }

        private void OpenPayReport(object sender, EventArgs e)
        {
            MiviZo.Report.PayReportForm f = new MiviZo.Report.PayReportForm();
            f.MdiParent = this;
            f.Show();
        }

        private void OpenReceiveReport(object sender, EventArgs e)
        {
            MiviZo.Report.ReceiveReportForm f = new MiviZo.Report.ReceiveReportForm();
            f.MdiParent = this;
            f.Show();
        }

        private void OpenCostReport(object sender, EventArgs e)
        {
            MiviZo.Report.CostReportForm f = new MiviZo.Report.CostReportForm();
            f.MdiParent = this;
            f.Show();
        }

        private void OpenServiceReport(object sender, EventArgs e)
        {
            MiviZo.Report.ServiceReportForm f = new MiviZo.Report.ServiceReportForm();
            f.MdiParent = this;
            f.Show();
        }

        private void OpenTransferReport(object sender, EventArgs e)
        {
            MiviZo.Report.TransferReportForm f = new MiviZo.Report.TransferReportForm();
            f.MdiParent = this;
            f.Show();
        }

        private void OpenBriefReport(object sender, EventArgs e)
        {
            MiviZo.Report.BriefReportForm f = new MiviZo.Report.BriefReportForm();
            f.MdiParent = this;
            f.Show();
        }

        private void OpenProfitReport(object sender, EventArgs e)
        {
            MiviZo.Report.ProfitReportForm f = new MiviZo.Report.ProfitReportForm();
            f.MdiParent = this;
            f.Show();
        }

        private void OpenDebtorCreditorReport(object sender, EventArgs e)
        {
            MiviZo.Report.DebtorCreditorReportForm f = new MiviZo.Report.DebtorCreditorReportForm();
            f.MdiParent = this;
            f.Show();
        }

        private void OpenDebtorReport(object sender, EventArgs e)
        {
            MiviZo.Report.DebtorReportForm f = new MiviZo.Report.DebtorReportForm();
            f.MdiParent = this;
            f.Show();
        }

        private void OpenCreditorReport(object sender, EventArgs e)
        {
            MiviZo.Report.CreditorReportForm f = new MiviZo.Report.CreditorReportForm();
            f.MdiParent = this;
            f.Show();
        }

        private void OpenDaftarMoeenReport(object sender, EventArgs e)
        {
            // Unlike the parameterless reports, this form's constructor takes a number, and 0 is
            // passed.
            MiviZo.Report.DaftarMoeenReportForm f = new MiviZo.Report.DaftarMoeenReportForm(0);
            f.MdiParent = this;
            f.Show();
        }

        private void OpenMoeenHesabReport(object sender, EventArgs e)
        {
            // This constructor also takes a number, but gets -1, not the 0 used for the form
            // above.
            MiviZo.Report.MoeenHesabReportForm f = new MiviZo.Report.MoeenHesabReportForm(-1);
            f.MdiParent = this;
            f.Show();
        }

        private void ShowReportList(object sender, EventArgs e)
        {
            // Despite the handler's name, this opens FinanceReportForm, using the same
            // child-window pattern.
            MiviZo.Report.FinanceReportForm f = new MiviZo.Report.FinanceReportForm();
            f.MdiParent = this;
            f.Show();
        }

        #endregion

        #region Charting Events

        private void OpenFinanceChart(object sender, EventArgs e)
        {
            // The chart form opens as an MDI child in the same way as the reports.
            MiviZo.Charting.FinanceChartForm f = new MiviZo.Charting.FinanceChartForm();
            f.MdiParent = this;
            f.Show();
        }

        #endregion

        #endregion

        protected override void Dispose(bool disposing)
        {
            // components can be null when the designer added no components. When disposing is
            // false the call comes from a finalizer, so managed objects are left alone.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // The base call always runs, so the form's own window handle and controls are released
            // even when there is no component container.
            base.Dispose(disposing);
        }
    }
}
