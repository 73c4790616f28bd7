namespace LinearRegression
{
    partial class frmLinearRegression
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmLinearRegression));
            this.labCurrent = new System.Windows.Forms.Label();
            this.dgvPairs = new System.Windows.Forms.DataGridView();
            this.colReading = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colReference = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnCalculate = new System.Windows.Forms.Button();
            this.labResult = new System.Windows.Forms.Label();
            this.btnSaveAll = new System.Windows.Forms.Button();
            this.btnSaveOffset = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPairs)).BeginInit();
            this.SuspendLayout();
            // 
            // labCurrent
            // 
            resources.ApplyResources(this.labCurrent, "labCurrent");
            this.labCurrent.Name = "labCurrent";
            // 
            // dgvPairs
            // 
            this.dgvPairs.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colReading,
            this.colReference});
            resources.ApplyResources(this.dgvPairs, "dgvPairs");
            this.dgvPairs.Name = "dgvPairs";
            // 
            // colReading
            // 
            resources.ApplyResources(this.colReading, "colReading");
            this.colReading.Name = "colReading";
            // 
            // colReference
            // 
            resources.ApplyResources(this.colReference, "colReference");
            this.colReference.Name = "colReference";
            // 
            // btnCalculate
            // 
            resources.ApplyResources(this.btnCalculate, "btnCalculate");
            this.btnCalculate.Name = "btnCalculate";
            this.btnCalculate.UseVisualStyleBackColor = true;
            this.btnCalculate.Click += new System.EventHandler(this.btnCalculate_Click);
            // 
            // labResult
            // 
            resources.ApplyResources(this.labResult, "labResult");
            this.labResult.Name = "labResult";
            // 
            // btnSaveAll
            // 
            this.btnSaveAll.Enabled = false;
            resources.ApplyResources(this.btnSaveAll, "btnSaveAll");
            this.btnSaveAll.Name = "btnSaveAll";
            this.btnSaveAll.UseVisualStyleBackColor = true;
            this.btnSaveAll.Click += new System.EventHandler(this.btnSaveAll_Click);
            // 
            // btnSaveOffset
            // 
            this.btnSaveOffset.Enabled = false;
            resources.ApplyResources(this.btnSaveOffset, "btnSaveOffset");
            this.btnSaveOffset.Name = "btnSaveOffset";
            this.btnSaveOffset.UseVisualStyleBackColor = true;
            this.btnSaveOffset.Click += new System.EventHandler(this.btnSaveOffset_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // frmLinearRegression
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.labCurrent);
            this.Controls.Add(this.dgvPairs);
            this.Controls.Add(this.btnCalculate);
            this.Controls.Add(this.labResult);
            this.Controls.Add(this.btnSaveAll);
            this.Controls.Add(this.btnSaveOffset);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmLinearRegression";
            ((System.ComponentModel.ISupportInitialize)(this.dgvPairs)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label labCurrent;
        private System.Windows.Forms.DataGridView dgvPairs;
        private System.Windows.Forms.DataGridViewTextBoxColumn colReading;
        private System.Windows.Forms.DataGridViewTextBoxColumn colReference;
        private System.Windows.Forms.Button btnCalculate;
        private System.Windows.Forms.Label labResult;
        private System.Windows.Forms.Button btnSaveAll;
        private System.Windows.Forms.Button btnSaveOffset;
        private System.Windows.Forms.Button btnCancel;
    }
}
