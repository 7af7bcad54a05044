using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using System.Xml.XPath;
using System.Xml.Xsl;

namespace NetworkAssetManager.General
{
	/// <summary>
	/// Summary description for ctReportViewer.
	/// 通用帳表報表轉出
	/// </summary>
	public partial class ctReportViewer : UserControl
	{
		private System.Data.DataSet rptDsResult = null;
		private string rptTitle = string.Empty;
		private string rptXslPath = string.Empty;

		public ctReportViewer()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		public DataSet ResultDataSet
		{
			set
			{
				this.rptDsResult = value;
			}
		}
		
		public string Title
		{
			set
			{
				this.rptTitle = value;
			}
		}
		
		public string XSLPath
		{
			set
			{
				this.rptXslPath = value;
			}
		}

		#region 產生報表

		private void ResetReportViewer()
		{
			if(axBrowser.Document != null)
			{
				// Replaces the shown page with an empty one so the report is not appended to old
				// content.
				HtmlDocument doc = axBrowser.Document.OpenNew(true);
				doc.Write("<HTML></HTML>");
			}
		}

		/// <summary>
		/// Returns false only when the data file is missing; the stylesheet loads first, so XSL
		/// load or transform errors throw instead.
		/// </summary>
		public bool GenerateReport(string fileName)
		{
			bool success = false;  

			// 初始化
			this.ResetReportViewer();
			// 建構轉換器
			XslCompiledTransform xslt = new XslCompiledTransform();
			// 載入 xsl
			xslt.Load(rptXslPath);	
			// 載入 XML		

			// 檢查檔案是否存在
			if(File.Exists(fileName))
			{
				XmlReaderSettings readerSettings = new XmlReaderSettings();
				// DTDs are skipped and no resolver is set, so declarations and external references
				// in the data file are never fetched.
				readerSettings.DtdProcessing = DtdProcessing.Ignore;
				readerSettings.XmlResolver = null;
				XPathDocument myXPathDocument;
				using (XmlReader reader = XmlReader.Create(fileName, readerSettings))
				{
					myXPathDocument = new XPathDocument(reader);
				}
				// 執行轉換，並置於字串緩衝區
				StringWriter dataOutput = new StringWriter();
				XmlWriter myWriter = new XmlTextWriter(dataOutput);
				xslt.Transform(myXPathDocument, null, myWriter);
				myWriter.Flush(); 
				myWriter.Close();
				// 將 HTML 資料顯示
				string htmlDataOutput = dataOutput.ToString();
				HtmlDocument doc = this.axBrowser.Document;
				// Before the blank page has loaded the browser has no document yet; it then takes
				// the HTML as its page text.
				if (doc != null) doc.Write(htmlDataOutput);
				else this.axBrowser.DocumentText = htmlDataOutput;
				// 設定回傳表示結果
				success = true;
			}
			else
			{
				// 檔案不存在
				success = false;
			}

			return success;

		}

		#endregion
			
		private void ctReportViewer_Load(object sender, System.EventArgs e)
		{
			// Gives axBrowser a Document, which ResetReportViewer and GenerateReport write into.
			this.axBrowser.Navigate("about:blank", false);
		}

		public void Navigate(string url)
		{
			this.axBrowser.Navigate(url);
		}

		#region 靜態方法

		public bool SaveHtml(string fileName)
		{

			bool success = false;  

			if(fileName != null)
			{
				FileStream outFile = new FileStream(fileName, FileMode.Create, FileAccess.Write);
				// ReadWriteStream closes both streams whatever happens; a null name writes nothing
				// and returns false.
				success = this.ReadWriteStream(this.axBrowser.DocumentStream, outFile);
			}

			return success;

		}
		
		private bool ReadWriteStream(Stream readStream, Stream writeStream)
		{
			bool success = false;  

			// A 600-byte page copies as reads of 256, 256 and 88, then a 0 read ends the loop.
			int Length = 256;
			Byte[] buffer = new Byte[Length];
			// 判斷有沒有讀到
			int bytesRead;
			try
			{	
				bytesRead = readStream.Read(buffer, 0, Length);
				while (bytesRead > 0)
				{
					writeStream.Write(buffer, 0, bytesRead);
					bytesRead = readStream.Read(buffer, 0, Length);
				}

				success = true;
			}
			catch(Exception)
			{
				success = false;
			}
			finally
			{
				// The browser has no document stream before a page has loaded.
				if (readStream != null) readStream.Close();
				writeStream.Close();
			}

			return success;  
		}
		#endregion
	}
}
