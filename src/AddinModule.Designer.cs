namespace Bravalio.OL
{
    partial class AddinModule
    {
        private AddinExpress.MSO.ADXRibbonTab adxRibbonTabmoreRemind;
        private AddinExpress.MSO.ADXRibbonGroup adxRibbonGroupmoreRemind1;
        private AddinExpress.MSO.ADXRibbonButton adxRibbonButtonmoreRemind1;
        private System.ComponentModel.IContainer components;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddinModule));
            this.adxRibbonTabmoreRemind = new AddinExpress.MSO.ADXRibbonTab(this.components);
            this.adxRibbonGroupmoreRemind1 = new AddinExpress.MSO.ADXRibbonGroup(this.components);
            this.adxRibbonButtonmoreRemind1 = new AddinExpress.MSO.ADXRibbonButton(this.components);
            // 
            // adxRibbonTabmoreRemind
            // 
            resources.ApplyResources(this.adxRibbonTabmoreRemind, "adxRibbonTabmoreRemind");
            this.adxRibbonTabmoreRemind.Controls.Add(this.adxRibbonGroupmoreRemind1);
            this.adxRibbonTabmoreRemind.Id = "adxRibbonTab_1ef2519e8e144374801a00a98b77875d";
            this.adxRibbonTabmoreRemind.KeyTip = Texte.txRestzeit02;
            this.adxRibbonTabmoreRemind.Ribbons = (AddinExpress.MSO.ADXRibbons)16777395L;
            // 
            // adxRibbonGroupmoreRemind1
            // 
            resources.ApplyResources(this.adxRibbonGroupmoreRemind1, "adxRibbonGroupmoreRemind1");
            this.adxRibbonGroupmoreRemind1.Controls.Add(this.adxRibbonButtonmoreRemind1);
            this.adxRibbonGroupmoreRemind1.Id = "adxRibbonGroup_2352d39c700f474ea38b47ee94e4f59e";
            this.adxRibbonGroupmoreRemind1.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRibbonGroupmoreRemind1.KeyTip = Texte.txRestzeit02;
            this.adxRibbonGroupmoreRemind1.Ribbons = (AddinExpress.MSO.ADXRibbons)16777395L;
            this.adxRibbonGroupmoreRemind1.ScreenTip = Texte.txRestzeit02;
            this.adxRibbonGroupmoreRemind1.SuperTip = Texte.txRestzeit02;
            // 
            // adxRibbonButtonmoreRemind1
            // 
            resources.ApplyResources(this.adxRibbonButtonmoreRemind1, "adxRibbonButtonmoreRemind1");
            this.adxRibbonButtonmoreRemind1.Description = Texte.txRestzeit02;
            this.adxRibbonButtonmoreRemind1.Id = "adxRibbonButton_c47f872b8d3e4d1aa46fbdd2b6be4056";
            this.adxRibbonButtonmoreRemind1.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRibbonButtonmoreRemind1.KeyTip = Texte.txRestzeit02;
            this.adxRibbonButtonmoreRemind1.Ribbons = (AddinExpress.MSO.ADXRibbons)16777395L;
            this.adxRibbonButtonmoreRemind1.ScreenTip = Texte.txRestzeit02;
            this.adxRibbonButtonmoreRemind1.SuperTip = Texte.txRestzeit02;
            this.adxRibbonButtonmoreRemind1.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.adxRibbonButtonmoreRemind1_OnClick);
            // 
            // AddinModule
            // 
            resources.ApplyResources(this, "$this");
            this.Description = Texte.txRestzeit02;
            this.PageTitle = Texte.txRestzeit02;
            this.SupportedApps = AddinExpress.MSO.ADXOfficeHostApp.ohaOutlook;
        }
    }
}
