using System;
using System.IO;
using MediaPortal;
using MediaPortal.GUI.Library;
using Xunit;

namespace OnlineShopping.Tests
{
    /// <summary>
    /// The plug-in as the stand-in host joins it, browsing the tiny shop.
    /// </summary>
    public sealed class BrowseTests : IDisposable
    {
        /// <summary>
        /// Taken from the assembly's base directory rather than the current one, because
        /// WorkingFolder changes the current directory for each test.
        /// </summary>
        private static readonly string Skin = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "skin");

        /// <summary>
        /// Declared first so its initializer switches the current directory before the constructor
        /// body runs; a sites file written relative to the current directory, as under Mono, then
        /// lands in the fresh folder.
        /// </summary>
        private readonly WorkingFolder folder = new WorkingFolder();
        private readonly Shop shop = new Shop();
        private readonly StringWriter screen = new StringWriter();
        private readonly Host host;

        public BrowseTests()
        {
            AddSite("Tiny Shop", shop.Url);
            host = new Host(new OnlineShoppingPlugin(), screen);
        }

        /// <summary>
        /// Writes a site of the tiny shop into the sites file, as the setup dialog does.
        /// </summary>
        private static void AddSite(string name, string url)
        {
            XmlManager xml = new XmlManager();
            xml.getSiteNames();
            XmlManager.XmlManager_siteName = name;
            XmlManager.XmlManager_pageUrl = url;
            XmlManager.XmlManager_siteLogo = "logo.png";
            XmlManager.XmlManager_strIdent = "<ul id=\"menu\">(?<match>.*?)</ul>";
            XmlManager.XmlManager_strReg = "<a href=\"(?<url>[^\"]*)\">(?<text>[^<]*)</a>";
            XmlManager.XmlManager_strSubIdent = "<ul id=\"sub\">(?<match>.*?)</ul>";
            XmlManager.XmlManager_strSubReg = XmlManager.XmlManager_strReg;
            XmlManager.XmlManager_listingTag = "<div class=\"listing\">(?<match>.*?)</div>";
            XmlManager.XmlManager_listingReg = "<a href=\"(?<link>[^\"]*)\">(?<title>[^<]*)</a><b>(?<bidPrice>[^<]*)</b><p>(?<description>[^<]*)</p><img src=\"(?<image>[^\"]*)\"/>";
            XmlManager.XmlManager_itemsTag = "<div id=\"item\">(?<match>.*?)</div>";
            // Each group of this pattern shows up as an #onlineShopping property of the same name
            // once a listing is chosen, for example listingNum as #onlineShopping.listingNum =
            // 1001.
            XmlManager.XmlManager_itemsReg = "<h1>(?<title>[^<]*)</h1><h2>(?<subTitle>[^<]*)</h2><b>(?<bidPrice>[^<]*)</b><i>(?<reservePrice>[^<]*)</i>"
                + "<u>(?<buyNow>[^<]*)</u><em>(?<location>[^<]*)</em><s>(?<closes>[^<]*)</s><code>(?<listingNum>[^<]*)</code>"
                + "<img src=\"(?<image>[^\"]*)\"/><p>(?<description>[^<]*)</p><a href=\"(?<link>[^\"]*)\">";
            xml.addSite();
        }

        /// <summary>
        /// Runs the commands and returns what they printed.
        /// </summary>
        private string Run(params string[] commands)
        {
            // Clearing the buffer makes each call return only what its own commands printed; Start
            // does not clear it, so Start returns everything printed since the Host was built.
            screen.GetStringBuilder().Clear();
            foreach (string command in commands)
            {
                host.Command(command);
            }
            // Carriage returns are dropped so that the expected strings, written with \n alone,
            // still match where WriteLine ends lines with \r\n.
            return screen.ToString().Replace("\r", "");
        }

        private string Start()
        {
            Assert.True(host.Start(Skin));
            return screen.ToString().Replace("\r", "");
        }

        public void Dispose()
        {
            // Back out to home, so that the next test starts with no page of a site open.
            for (int i = 0; i < 8 && GUIWindowManager.ActiveWindow == 6665; i++)
            {
                // 6665 is the plug-in's window id, as StartListsThePlugInAndLoadsItsIcons asserts;
                // the cap of eight backs stops the loop if the window stays active.
                host.Command("back");
            }
            shop.Dispose();
            folder.Dispose();
        }

        [Fact]
        public void StartListsThePlugInAndLoadsItsIcons()
        {
            string shown = Start();
            Assert.Contains("Plug-in: Online Shopping - Shop Online using MediaPortal, by Alex Morgan; setup: True; can enable: True; enabled by default: True; window 6665", shown);
            Assert.Contains("Home button: 'Online Shopping', image '', focus '', hover picture 'hover_onlineShopping.png'; on the default home: True", shown);
            Assert.Contains("Icon OnlineShopping.OnlineShoppingEnabled.png: 64x64 pixels", shown);
            Assert.Contains("Icon OnlineShopping.OnlineShoppingDisabled.png: 64x64 pixels", shown);
        }

        [Fact]
        public void InitFailsWithoutTheSkin()
        {
            Assert.False(host.Start(Path.Combine(Skin, "missing")));
            Assert.Contains("Init failed", screen.ToString());
        }

        [Fact]
        public void OpenListsEachSiteOnceEachTime()
        {
            AddSite("Second Shop", shop.Url);
            Start();
            // There is one entry per site, and the trailing # shows that list 51 is empty and that
            // the next line is already a property; the second open must print the same, so
            // reopening adds no site twice.
            string sites = "List 50:\n  Tiny Shop [remote_green.png]\n  Second Shop [remote_green.png]\nList 51:\n#";
            Assert.StartsWith(sites, Run("open"));
            Run("select Tiny Shop", "back");
            Assert.Equal("Back at home\n", Run("back"));
            Assert.StartsWith(sites, Run("open"));
        }

        [Fact]
        public void ChoosingASiteListsItsCategoriesAndListings()
        {
            Start();
            string shown = Run("open", "select Tiny Shop");
            Assert.Contains("List 50:\n  Back [defaultFolderBack.png]\n  Phones []\n  Books & Comics []\n"
                + "List 51:\n  Old radio | $10 | Works fine [http://shop/radio.png]\n  2 | $5 | No title [defaultPictureMid.png]\n#", shown);
            Assert.Contains("#onlineShopping.siteLogo = logo.png\n", shown);
        }

        [Fact]
        public void ChoosingACategoryListsItsSubCategoriesAndListings()
        {
            Start();
            string shown = Run("open", "select Tiny Shop", "select Phones");
            Assert.EndsWith("List 50:\n  Back [defaultFolderBack.png]\n  Mobile []\n  Desk []\n"
                + "List 51:\n  Red phone | $20 | Rotary dial [http://shop/phone.png]\n#onlineShopping.name = Online Shopping\n"
                + "#onlineShopping.siteLogo = logo.png\n#onlineShopping.state = Home\n", shown);
        }

        [Fact]
        public void ChoosingAListingSetsItsDetails()
        {
            Start();
            string shown = Run("open", "select Tiny Shop", "item Old radio");
            Assert.Contains("#onlineShopping.bidPrice = $10\n#onlineShopping.buyNow = $30\n#onlineShopping.closes = Friday\n"
                + "#onlineShopping.description = Works fine\n#onlineShopping.image = http://shop/radio.png\n"
                + "#onlineShopping.link = http://shop/radio.html\n#onlineShopping.listingNum = 1001\n#onlineShopping.location = Leeds\n"
                + "#onlineShopping.name = Online Shopping\n#onlineShopping.reservePrice = $8\n#onlineShopping.siteLogo = logo.png\n"
                + "#onlineShopping.state = details\n#onlineShopping.subTitle = 1950s valve set\n#onlineShopping.title = Old radio\n", shown);
        }

        [Fact]
        public void BackGoesFromTheDetailsPageByPageOutOfTheWindow()
        {
            Start();
            Run("open", "select Tiny Shop", "select Phones", "item Red phone");
            // Backs unwind one page at a time: details to the Phones page, which also resets the
            // state to Home, then the site's page, then the site list, where the site's icon is
            // now empty, then home.
            string details = Run("back");
            Assert.Contains("  Mobile []\n", details);
            Assert.Contains("#onlineShopping.state = Home\n", details);
            Assert.Contains("  Phones []\n", Run("back"));
            Assert.StartsWith("List 50:\n  Tiny Shop []\nList 51:\n", Run("back"));
            Assert.Equal("Back at home\n", Run("back"));
        }

        [Fact]
        public void APageThatFailsGetsTheErrorIconAndKeepsTheTrail()
        {
            AddSite("Secure", shop.Url.Replace("http:", "https:"));
            AddSite("Back", shop.Url);
            Start();
            Run("open");
            // Secure points the https scheme at the http-only shop, so its page fails: that site
            // gets the error icon while the site list stays on screen.
            Assert.StartsWith("List 50:\n  Tiny Shop [remote_green.png]\n  Secure [tvguide_record_button.png]\n", Run("select Secure"));
            // A site named like the Back entry leaves the site list on screen, now holding all
            // three sites with their icons cleared and an empty list 51.
            Assert.StartsWith("List 50:\n  Tiny Shop []\n  Secure []\n  Back []\nList 51:\n", Run("select Back"));
            Assert.Contains("  Books & Comics [tvguide_record_button.png]\n", Run("select Tiny Shop", "select Books & Comics"));
            Assert.StartsWith("List 50:\n  Tiny Shop []\n  Secure []\n  Back []\n", Run("back"));
            // With the sites file deleted, choosing the site fails as well, which shows the
            // plug-in reads the file when a site is chosen.
            File.Delete(WorkingFolder.SitesFile);
            Assert.StartsWith("List 50:\n  Tiny Shop [tvguide_record_button.png]\n", Run("select Tiny Shop"));
        }
    }
}
