using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using SoldaNex.Task;


namespace SoldaNex.MainApp
{
	/// <summary>
	/// 执行后台任务时显示的等待窗体
	/// </summary>
	public class WaitingForm : DevComponents.DotNetBar.Office2007Form
	{
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;
		private DevComponents.DotNetBar.LabelX labelX1;
        private DevComponents.DotNetBar.Controls.ProgressBarX pgb;

        private Scheduler _schd;
        private System.Threading.ThreadStart _task;
        public int Progress
        {
            get
            {
                return this.pgb.Value;
            }
            set
            {
                TaskProgress.SetValue(this.pgb, value);
            }
        }
		public WaitingForm(System.Threading.ThreadStart task)
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();

			_schd = new Scheduler(this,new TaskNotifyHandler(TaskComplete),new TaskExceptionHandler(TaskException));
			_task = task;
		}

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void TaskComplete(Scheduler s,System.Threading.ThreadStart task)
		{
			this.Close();
		}
		private void TaskException(Scheduler s, System.Threading.ThreadStart task, Exception ex)
		{
            DevComponents.DotNetBar.MessageBoxEx.Show(ex.Message);
			this.Close();
		}

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
            this.pgb = new DevComponents.DotNetBar.Controls.ProgressBarX();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.SuspendLayout();
            // 
            // pgb
            // 
            this.pgb.Location = new System.Drawing.Point(24, 40);
            this.pgb.Name = "pgb";
            this.pgb.Size = new System.Drawing.Size(339, 23);
            this.pgb.TabIndex = 101;
            // 
            // labelX1
            // 
            this.labelX1.Location = new System.Drawing.Point(32, 16);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(312, 23);
            this.labelX1.TabIndex = 102;
            this.labelX1.Text = "正在执行操作，请稍候……";
            // 
            // WaitingForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.ClientSize = new System.Drawing.Size(392, 78);
            this.Controls.Add(this.pgb);
            this.Controls.Add(this.labelX1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WaitingForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.WaitingForm_Load);
            this.Closed += new System.EventHandler(this.WaitingForm_Closed);
            this.ResumeLayout(false);

		}
		#endregion

		private void WaitingForm_Load(object sender, System.EventArgs e)
		{
			// Started once the window exists, so that the completion notice has a window to reach.
			_schd.BeginTaskOnce(_task);
		}

		private void WaitingForm_Closed(object sender, System.EventArgs e)
		{
			_schd.EndTask();
		}
	}
}
