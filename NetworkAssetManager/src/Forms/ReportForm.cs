using System;
using System.Windows.Forms;
using NAMString;

namespace NetworkAssetManager.Forms
{
    /// <summary>
    /// Shows one report: the data file turned into HTML with the report's XSL.
    /// </summary>
    public partial class ReportForm : Form
    {
        private string dataFile;

        public ReportForm(string title, string dataFile, string xslPath)
        {
            InitializeComponent();
            Text = ResourceFormatter.SHEET_DIALOG_TEXT() + " - " + title;
            this.dataFile = dataFile;
            reportViewer.Title = title;
            reportViewer.XSLPath = xslPath;
        }

        /// <summary>
        /// The viewer's browser has its document once the viewer has loaded.
        /// </summary>
        private void ReportForm_Shown(object sender, EventArgs e)
        {
            reportViewer.GenerateReport(dataFile);
        }
    }
}
