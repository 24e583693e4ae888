/*
 * Hosts the upgrade form: Upgrade opens a modal migration window, and Cancel asks the form's
 * background worker to stop if it is running.
 */
using System;
using System.IO.Compression;
using System.Security.Principal;
using System.Windows.Forms;
using BackUpMySqlDb;
using Extensions;
using LoggingAndProgress;
using MySql.Conn;
using ManagerTextStyle;
using xEngine.Framework;
using xLab.Enums;

namespace WindowsFormsApp1
{
    public partial class frmMySQLUpdate : Form
    {
        public frmMySQLUpdate()
        {
            InitializeComponent();
            // Both flags must be set before the worker runs, since CancelAsync throws when
            // WorkerSupportsCancellation is false.
            this.backgroundWorker.WorkerReportsProgress = true;
            this.backgroundWorker.WorkerSupportsCancellation = true;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Cancelling only sets a request flag, so the worker's own code must check it and
            // stop.
            if (this.backgroundWorker.IsBusy)
            {
                // Notify the background thread that a cancel has been requested
                this.backgroundWorker.CancelAsync();
            }
        }

        private void btn_Upgrade_Click(object sender, EventArgs e)
        {
            using (MySql8Update.MigrateMySqlToV8 migrate = new MySql8Update.MigrateMySqlToV8())
            {
                // Blocks until the window closes; the using block then disposes it.
                migrate.ShowDialog(this);
            }
        }
    }
}
