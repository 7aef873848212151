/*
 * Drives the plug-in's setup form through its own controls and checks the sites file it writes.
 * Each test gets a new working folder and a newly shown Configuration form. It finds controls by
 * name to set their text or list selection or to click their buttons, then reads the sites file
 * back as text or as XML. The folder field is declared first, so the current directory has already
 * changed when the form is built.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Xunit;

namespace OnlineShopping.Tests
{
    /// <summary>
    /// The setup dialog, driven through its own controls.
    /// </summary>
    public sealed class SetupTests : IDisposable
    {
        private readonly WorkingFolder folder = new WorkingFolder();
        private readonly Configuration form = new Configuration();

        public SetupTests()
        {
            form.Show();
        }

        public void Dispose()
        {
            form.Dispose();
            folder.Dispose();
        }

        private T Find<T>(string name) where T : Control
        {
            // Controls.Find with true also searches nested containers; indexing [0] throws if no
            // control has that name, so a misspelled name fails the test right there.
            return (T)form.Controls.Find(name, true)[0];
        }

        private void Type(string name, string text)
        {
            Find<TextBox>(name).Text = text;
        }

        private static string Sites()
        {
            return File.ReadAllText(WorkingFolder.SitesFile);
        }

        private void Choose(string site)
        {
            ListBox sites = Find<ListBox>("lstSites");
            // IndexOf gives -1 for a site that is not in the list, and that clears the selection
            // rather than choosing another site.
            sites.SelectedIndex = sites.Items.IndexOf(site);
        }

        [Fact]
        public void SitesAreAddedEditedAndDeleted()
        {
            Type("txtSiteName", "Bob's Shop");
            Type("txtSiteUrl", "http://localhost:1");
            Type("txtSiteLogo", "logo.png");
            Type("txtStrIdent", "<ul>(?<match>.*?)</ul>");
            Type("txtStrReg", "<a>(?<text>.*?)</a>");
            Type("txtStrSubIdent", "<ol>(?<match>.*?)</ol>");
            Type("txtStrSubReg", "<li>(?<text>.*?)</li>");
            Type("txtListingTag", "<div>(?<match>.*?)</div>");
            Type("txtListingReg", "<b>(?<title>.*?)</b>");
            Type("txtItemsTag", "<p>(?<match>.*?)</p>");
            Type("txtItemsReg", "<i>(?<title>.*?)</i>");
            Find<Button>("btnSave").PerformClick();
            string added = Sites();
            Assert.Contains("<Site Name=\"Bob's Shop\" Url=\"http://localhost:1\" Logo=\"logo.png\">", added);
            foreach (string pattern in new[] { "<ul>(?<match>.*?)</ul>", "<a>(?<text>.*?)</a>", "<ol>(?<match>.*?)</ol>",
                "<li>(?<text>.*?)</li>", "<div>(?<match>.*?)</div>", "<b>(?<title>.*?)</b>", "<p>(?<match>.*?)</p>", "<i>(?<title>.*?)</i>" })
            {
                // Each pattern is stored inside a CDATA section, so its angle brackets stay as
                // typed rather than escaped.
                Assert.Contains("<![CDATA[" + pattern + "]]>", added);
            }
            Assert.Equal(new object[] { "Bob's Shop" }, Find<ListBox>("lstSites").Items.Cast<object>());

            // A new name adds a second site, Other, with an empty first pattern and its own
            // sub-category pattern.
            Type("txtSiteName", "Other");
            Type("txtSiteUrl", "http://localhost:2");
            Type("txtStrIdent", "");
            Type("txtStrSubReg", "<dt>(?<text>.*?)</dt>");
            Find<Button>("btnSave").PerformClick();
            // Choosing the first site fills the boxes with its values, so reading Other's values
            // afterwards shows that the form overwrites the boxes, even with an empty pattern.
            Choose("Bob's Shop");
            Choose("Other");
            Assert.Equal("", Find<TextBox>("txtStrIdent").Text);
            Assert.Equal("<dt>(?<text>.*?)</dt>", Find<TextBox>("txtStrSubReg").Text);
            Choose("Bob's Shop");
            Assert.Equal("http://localhost:1", Find<TextBox>("txtSiteUrl").Text);
            Assert.Equal("<li>(?<text>.*?)</li>", Find<TextBox>("txtStrSubReg").Text);
            // With the first site chosen, saving under its name writes the changed URL and listing
            // pattern into its entry.
            Type("txtSiteUrl", "http://localhost:3");
            Type("txtListingReg", "<u>(?<title>.*?)</u>");
            Find<Button>("btnSave").PerformClick();
            string edited = Sites();
            Assert.Contains("<Site Name=\"Bob's Shop\" Url=\"http://localhost:3\" Logo=\"logo.png\">", edited);
            Assert.Contains("<![CDATA[<u>(?<title>.*?)</u>]]>", edited);

            Choose("Bob's Shop");
            // Delete removes only the chosen site, and Other's entry stays in the file.
            Find<Button>("btnDelete").PerformClick();
            Assert.DoesNotContain("Bob's Shop", Sites());
            Assert.Contains("Name=\"Other\"", Sites());
        }

        [Fact]
        public void StaticCategoriesAreStoredOnceAndReadBack()
        {
            XmlManager xml = new XmlManager();
            xml.getSiteNames();
            // The site is written straight through XmlManager's static fields, with every pattern
            // empty, one category and one static category.
            XmlManager.XmlManager_siteName = "Toy Shop";
            XmlManager.XmlManager_pageUrl = "http://localhost:1";
            XmlManager.XmlManager_siteLogo = "";
            XmlManager.XmlManager_strIdent = XmlManager.XmlManager_strReg = XmlManager.XmlManager_strSubIdent = XmlManager.XmlManager_strSubReg = "";
            XmlManager.XmlManager_listingTag = XmlManager.XmlManager_listingReg = XmlManager.XmlManager_itemsTag = XmlManager.XmlManager_itemsReg = "";
            xml.Categories.Add("Dolls", "/dolls");
            xml.staticCategories.Add("Teddies", "/teddies");
            xml.addSite();

            XmlManager saved = new XmlManager();
            saved.getSite("Toy Shop");
            XmlManager.XmlManager_strIdent = XmlManager.XmlManager_strSubIdent = "<ul>(?<match>.*?)</ul>";
            XmlManager.XmlManager_strReg = XmlManager.XmlManager_strSubReg = "<a>(?<text>.*?)</a>";
            // Reloading the site and saving it again, now with patterns, must leave one category
            // and one static category, and one StaticCategory and one StaticSubCategory element in
            // the file, not copies.
            saved.addSite();
            saved.getSite("Toy Shop");
            Assert.Equal(new[] { "Dolls" }, saved.Categories.Keys);
            Assert.Equal(new[] { "Teddies" }, saved.staticCategories.Keys);

            XmlDocument sites = new XmlDocument();
            sites.Load(WorkingFolder.SitesFile);
            Assert.Equal(1, sites.SelectNodes("//StaticCategory").Count);
            Assert.Equal(1, sites.SelectNodes("//StaticSubCategory").Count);
        }

        [Fact]
        public void ASiteWithoutANameOrUrlIsNotAdded()
        {
            Type("txtSiteUrl", "http://localhost:1");
            Find<Button>("btnSave").PerformClick();
            Type("txtSiteName", "No address");
            Type("txtSiteUrl", "");
            Find<Button>("btnSave").PerformClick();
            // Neither save, one without a name and one with an empty URL, writes a Site element;
            // the test also needs the sites file to exist, since ReadAllText throws when it is
            // missing.
            Assert.DoesNotContain("<Site ", Sites());
        }
    }
}
