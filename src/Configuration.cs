using System;
using System.Windows.Forms;

namespace OnlineShopping
{
    /// <summary>
    /// The setup dialog. It lists the configured sites, and adds, edits and deletes them. The static
    /// fields hold the form's values for XmlManager.getConfigurationStrings.
    /// </summary>
    public partial class Configuration : Form
    {
        public static string Configuration_siteName;
        public static string Configuration_siteUrl;
        public static string Configuration_catUrl;
        public static string Configuration_siteLogo;
        public static string Configuration_strIdent;
        public static string Configuration_strReg;
        public static string Configuration_strSubIdent;
        public static string Configuration_strSubReg;
        public static string Configuration_subCatUrl;
        public static string Configuration_listingTag;
        public static string Configuration_listingReg;
        public static string Configuration_itemsTag;
        public static string Configuration_itemsReg;
        public static bool Configuration_useStaticCats;

        public Configuration()
        {
            InitializeComponent();
            ShowSites();
        }

        /// <summary>
        /// getSiteNames creates the sites file when it is missing, and fills SiteParser.Buttons.
        /// </summary>
        private void ShowSites()
        {
            XmlManager xml = new XmlManager();
            xml.getSiteNames();
            lstSites.Items.Clear();
            foreach (string name in SiteParser.Buttons.Keys)
            {
                lstSites.Items.Add(name);
            }
        }

        private void lstSites_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lstSites.SelectedItem == null)
            {
                return;
            }
            XmlManager xml = new XmlManager();
            // getSite keeps the previous site's patterns for any that this site lacks, so they are
            // emptied first; else they would be shown here and saved into this site.
            XmlManager.XmlManager_strIdent = XmlManager.XmlManager_strReg = "";
            XmlManager.XmlManager_strSubIdent = XmlManager.XmlManager_strSubReg = "";
            XmlManager.XmlManager_listingTag = XmlManager.XmlManager_listingReg = "";
            XmlManager.XmlManager_itemsTag = XmlManager.XmlManager_itemsReg = "";
            xml.getSite((string)lstSites.SelectedItem);
            txtSiteName.Text = XmlManager.XmlManager_siteName;
            txtSiteUrl.Text = XmlManager.XmlManager_pageUrl;
            txtCatUrl.Text = XmlManager.XmlManager_catUrl;
            txtSiteLogo.Text = XmlManager.XmlManager_siteLogo;
            txtStrIdent.Text = XmlManager.XmlManager_strIdent;
            txtStrReg.Text = XmlManager.XmlManager_strReg;
            txtStrSubIdent.Text = XmlManager.XmlManager_strSubIdent;
            txtStrSubReg.Text = XmlManager.XmlManager_strSubReg;
            txtSubCatUrl.Text = XmlManager.XmlManager_subCatUrl;
            txtListingTag.Text = XmlManager.XmlManager_listingTag;
            txtListingReg.Text = XmlManager.XmlManager_listingReg;
            txtItemsTag.Text = XmlManager.XmlManager_itemsTag;
            txtItemsReg.Text = XmlManager.XmlManager_itemsReg;
            chkUseStaticCats.Checked = XmlManager.XmlManager_useStaticCats;
        }

        /// <summary>
        /// addSite adds a new site, or updates the one of that name.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            Configuration_siteName = txtSiteName.Text;
            Configuration_siteUrl = txtSiteUrl.Text;
            Configuration_catUrl = txtCatUrl.Text;
            Configuration_siteLogo = txtSiteLogo.Text;
            Configuration_strIdent = txtStrIdent.Text;
            Configuration_strReg = txtStrReg.Text;
            Configuration_strSubIdent = txtStrSubIdent.Text;
            Configuration_strSubReg = txtStrSubReg.Text;
            Configuration_subCatUrl = txtSubCatUrl.Text;
            Configuration_listingTag = txtListingTag.Text;
            Configuration_listingReg = txtListingReg.Text;
            Configuration_itemsTag = txtItemsTag.Text;
            Configuration_itemsReg = txtItemsReg.Text;
            Configuration_useStaticCats = chkUseStaticCats.Checked;
            XmlManager xml = new XmlManager();
            xml.getConfigurationStrings();
            xml.addSite();
            ShowSites();
        }

        /// <summary>
        /// deleteSite acts on the document that its XmlManager loaded last.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (lstSites.SelectedItem == null)
            {
                return;
            }
            XmlManager xml = new XmlManager();
            xml.getSiteNames();
            xml.deleteSite((string)lstSites.SelectedItem);
            ShowSites();
        }
    }
}
