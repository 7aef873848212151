/*
 * Downloads pages of a shopping site and pulls category menus, listings and single items out of
 * the HTML with regex patterns taken from XmlManager's static fields, keeping every result in
 * static fields that the rest of the plugin reads. getSite drives navigation. The first pick of a
 * site calls XmlManager, copies its patterns through getStrings and loads the top menu with
 * getCats. Later picks load sub-menus with getSubCat, and "Back" pops the trail and reloads the
 * page now on top. getListings parses the page that getCats or getSubCat downloaded last, so it
 * must come after one of them. getItem fills the Item fields from a separate download.
 */
using System;
using System.Collections.Generic; 
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using MediaPortal.GUI.Library;

namespace OnlineShopping
{
    /// <summary>
    /// All state is static, so every instance and every caller share one navigation trail, one menu
    /// and one set of listings.
    /// </summary>
    class SiteParser
    {
        //Buffer some strings for quicker Reference
        public static string GUIOnlineShopping_siteName;
        /// <summary>
        /// Base address put in front of any link that starts with "/", so relative links from the
        /// site become absolute.
        /// </summary>
        public static string GUIOnlineShopping_pageUrl;
        public static string GUIOnlineShopping_siteLogo;
        /// <summary>
        /// Pattern whose "match" group marks off the top menu in the page. The matching pattern
        /// below is run inside that group and must provide "url" and "text" groups.
        /// </summary>
        public static string GUIOnlineShopping_strIdent;
        public static string GUIOnlineShopping_strReg;
        /// <summary>
        /// Sub-menu counterparts of the two patterns above, used by getSubCat with the same
        /// "match", "url" and "text" groups.
        /// </summary>
        public static string GUIOnlineShopping_strSubIdent;
        public static string GUIOnlineShopping_strSubReg;
        public static string GUIOnlineShopping_subCatUrl;
        /// <summary>
        /// Each match of the tag pattern marks off one listing in its "match" group. The listing
        /// pattern then reads named groups such as "title", "link" and "bidPrice" from it.
        /// </summary>
        public static string GUIOnlineShopping_listingTag;
        public static string GUIOnlineShopping_listingReg;

        //buffer results
        public static List<string> breadCrumb = new List<string>();
        /// <summary>
        /// Maps a button label to the URL it opened, so that "Back" can reload a page by label.
        /// Only the first URL seen for a label is kept.
        /// </summary>
        public static Dictionary<string, string> viewedPages = new Dictionary<string, string>();

        /// <summary>
        /// Label to URL of the menu currently shown. getCats and getSubCat rebuild it from each
        /// downloaded page.
        /// </summary>
        public static Dictionary<string, string> Buttons = new Dictionary<string, string>();

        /// <summary>
        /// Title to index. The index is the key under which the same listing sits in each of the
        /// int-keyed dictionaries below, so the entries for one listing stay aligned.
        /// </summary>
        public static Dictionary<string, int> Listings = new Dictionary<string, int>();
        public static Dictionary<int, string> Title = new Dictionary<int, string>();
        public static Dictionary<int, string> SubTitle = new Dictionary<int, string>();
        public static Dictionary<int, string> BidPrice = new Dictionary<int, string>();
        public static Dictionary<int, string> ReservePrice = new Dictionary<int, string>();
        public static Dictionary<int, string> Closes = new Dictionary<int, string>();
        public static Dictionary<int, string> ListingNumber = new Dictionary<int, string>();
        public static Dictionary<int, string> Images = new Dictionary<int, string>();
        public static Dictionary<int, string> Link = new Dictionary<int, string>();
        public static Dictionary<int, string> Description = new Dictionary<int, string>();
        public static Dictionary<int, string> Location = new Dictionary<int, string>();
        public static Dictionary<int, string> BuyNowPrice = new Dictionary<int, string>();
        public static Dictionary<string, int> Items = new Dictionary<string, int>();


        /// <summary>
        /// Holds the TargetSite text of the last exception caught in getListings. The exception
        /// message is not kept.
        /// </summary>
        public static string Error;
        /// <summary>
        /// Filled by getItem from one item page. A field keeps its earlier value when the item page
        /// does not match.
        /// </summary>
        public static string ItemTitle;
        public static string ItemSubTitle;
        public static string ItemBidPrice;
        public static string ItemReservePrice;
        public static string ItemCloses;
        public static string ItemListingNumber;
        public static string ItemImages;
        public static string ItemLink;
        public static string ItemDescription;
        public static string ItemLocation;
        public static string ItemBuyNowPrice;

        /// <summary>
        /// HTML of the last page fetched by getCats or getSubCat. getListings parses this text, and
        /// getItem does not overwrite it.
        /// </summary>
        public static string source;
        /// <summary>
        /// Absolute form of the last URL downloaded, set only after its download has succeeded.
        /// </summary>
        public static string url;

        XmlManager xmlMan = new XmlManager();

        public SiteParser()
        {
            
        }
        /// <summary>
        /// Takes a one-time copy of XmlManager's static fields. If those fields change later, this
        /// class does not see the change until getStrings runs again.
        /// </summary>
        public static void getStrings()
        {
            GUIOnlineShopping_siteName = XmlManager.XmlManager_siteName;
            GUIOnlineShopping_pageUrl = XmlManager.XmlManager_pageUrl;
            GUIOnlineShopping_siteLogo = XmlManager.XmlManager_siteLogo;
            GUIOnlineShopping_strIdent = XmlManager.XmlManager_strIdent;
            GUIOnlineShopping_strReg = XmlManager.XmlManager_strReg;
            GUIOnlineShopping_strSubIdent = XmlManager.XmlManager_strSubIdent;
            GUIOnlineShopping_strSubReg = XmlManager.XmlManager_strSubReg;
            GUIOnlineShopping_subCatUrl = XmlManager.XmlManager_subCatUrl;
            GUIOnlineShopping_listingTag = XmlManager.XmlManager_listingTag;
            GUIOnlineShopping_listingReg = XmlManager.XmlManager_listingReg;
        }

        #region Parse Site Functions

        /// <summary>
        /// Four branches, chosen by the trail length and by the "Back" label. Example: getSite("A")
        /// on an empty trail loads the top menu and gives the trail [A]. getSite("B") loads a
        /// sub-menu, giving [A, B]. "Back" pops to [A] and reloads A with getCats. A second "Back"
        /// clears everything. "Back" on an empty trail matches no branch and does nothing.
        /// </summary>
        public static void getSite(string name)
        {
            XmlManager xmlMan;

            //Download first page
            if (breadCrumb.Count == 0 && name != "Back")
            {
                //Start Page

                xmlMan = new XmlManager();
                // Runs before the Buttons lookup below. Buttons must hold the name by then, or the
                // indexer throws KeyNotFoundException.
                xmlMan.getSite(name);
                
                getStrings();
                
                
                url = Buttons[name];
                if (!viewedPages.ContainsKey(name))
                {
                    viewedPages.Add(name, url);
                }
                
                // getCats receives the start page's URL, and its menu is read with the top-level
                // patterns.
                getCats(url);
                // The name is pushed only after the page has loaded. If the download or parse
                // fails, the error reaches the caller and the trail stays as it was.
                breadCrumb.Add(name);
            }
            else if(breadCrumb.Count > 0 && name != "Back")
            {
                url = Buttons[name];
                if (!viewedPages.ContainsKey(name))
                {
                    viewedPages.Add(name, url);
                }
                // Every pick after the first, at any depth, is parsed with the sub-menu patterns.
                getSubCat(url);
                breadCrumb.Add(name);
            }
            //Back Stuffs
            else if (name == "Back" && breadCrumb.Count > 1)
            {
                // Drops the current page, then reloads the page that is now last in the trail.
                breadCrumb.RemoveAt(breadCrumb.Count - 1);
                if (breadCrumb.Count == 1)
                {
                    // The root page is reloaded with getCats, because its menu uses the top-level
                    // patterns and not the sub-menu ones.
                    getCats(viewedPages[breadCrumb[0]]);
                }
                else
                {
                    // Deeper pages are found by their label in viewedPages. Two different pages
                    // sharing a label would both reload the first URL stored.
                    string currentSite = breadCrumb[breadCrumb.Count - 1];
                    url = viewedPages[currentSite];
                    getSubCat(url);
                }
                
            }
            //Clear Back
            else if (name == "Back" && breadCrumb.Count == 1)
            {
                // Clears only these collections. Title, BidPrice and the other listing
                // dictionaries stay as they are until the next getListings call clears them.
                Buttons.Clear();
                Listings.Clear();
                Images.Clear();
                Description.Clear();
                Link.Clear();
                breadCrumb.Clear();
                viewedPages.Clear();
                xmlMan = new XmlManager();
                xmlMan.getSiteNames();
            }
        }

        public static void getCats(string pageUrl)
        {
            try
            {
                WebClient client = new WebClient();
                // Only this method sends a user-agent header. getSubCat and getItem download
                // without one.
                client.Headers.Add("user-agent", "Mozilla/9.0 (compatible; MSIE 6.0; Windows NT 5.2; .NET CLR 1.0.3705;)");

                if (pageUrl.StartsWith("/"))
                {
                    pageUrl = GUIOnlineShopping_pageUrl + pageUrl;
                }
                if (pageUrl.StartsWith("www"))
                {
                    pageUrl = "http://" + pageUrl;
                }

                if (pageUrl.StartsWith("http://") || pageUrl.StartsWith("https://"))
                {
                    
                        // source is set before any menu matching, so getListings sees the new page
                        // even when no menu is found on it.
                        source = client.DownloadString(pageUrl); 
                        url = pageUrl;
                        // Buttons is cleared only inside this branch. A page where the identifying
                        // pattern does not match therefore keeps the previous menu.
                        Match topMenu = Regex.Match(source, GUIOnlineShopping_strIdent, RegexOptions.Singleline);
                        if (topMenu.Success)
                        {
                            // A pattern without a "match" group gives an empty string here instead
                            // of throwing, and the inner search then finds nothing.
                            MatchCollection urlMenu = Regex.Matches(topMenu.Groups["match"].Value, GUIOnlineShopping_strReg, RegexOptions.Singleline);
                            Buttons.Clear();
                            if (urlMenu.Count > 0)
                            {

                                foreach (Match cat in urlMenu)
                                {
                                    if (cat.Success)
                                    {
                                            // A group missing from the pattern, or left unmatched,
                                            // gives an empty string.
                                            string mUrl = cat.Groups["url"].Value;
                                            string mText = cat.Groups["text"].Value;
                                            // These entity replacements are done in order, so
                                            // "&amp;gt;" ends up as ">". &quot; is removed rather
                                            // than turned into a quote character.
                                            string fixText1 = Regex.Replace(mText, "(&amp;)", "&", RegexOptions.Singleline);
                                            string fixText2 = Regex.Replace(fixText1, "(&gt;)", ">", RegexOptions.Singleline);
                                            string fixText3 = Regex.Replace(fixText2, "(&lt;)", "<", RegexOptions.Singleline);
                                            string fixText4 = Regex.Replace(fixText3, "(&quot;)", "", RegexOptions.Singleline);
                                            string fixText5 = Regex.Replace(fixText4, "(&nbsp;)", " ", RegexOptions.Singleline);
                                            string fixText6 = Regex.Replace(fixText5, "(&#39;)", "'", RegexOptions.Singleline);
                                            // Of entries with the same label, the first is kept.
                                            if (!Buttons.ContainsKey(fixText6))
                                            {
                                                Buttons.Add(fixText6, mUrl);
                                            }
                                    }
                                }
                            }
                            
                        }
                    
                }
            }
            catch (ArgumentNullException)
            {
                // A site without a category pattern has no menu, and keeps the buttons it has.
                // Other errors, such as a failed download, reach the caller.
            }
        }

        /// <summary>
        /// Same flow as getCats, with the sub-menu patterns. The difference is that Buttons is
        /// cleared once the download succeeds, whether or not a sub-menu is found, so a page with
        /// no sub-menu ends with no buttons.
        /// </summary>
        public static void getSubCat(string pageUrl)
        {
            try
            {
                WebClient client = new WebClient();
                
                if (pageUrl.StartsWith("/"))
                {
                    pageUrl = GUIOnlineShopping_pageUrl + pageUrl;
                }
                if (pageUrl.StartsWith("www"))
                {
                    pageUrl = "http://" + pageUrl;
                }

                if (pageUrl.StartsWith("http://") || pageUrl.StartsWith("https://"))
                {
                    source = client.DownloadString(pageUrl);
                    url = pageUrl;

                    Match subCatMenu1 = Regex.Match(source, GUIOnlineShopping_strSubIdent, RegexOptions.Singleline);
                    // Comes after the Regex.Match call. A null pattern throws before this point,
                    // which leaves the old buttons in place.
                    Buttons.Clear();
                    if (subCatMenu1.Success)
                    {
                        //got cats
                        MatchCollection urlMenu = Regex.Matches(subCatMenu1.Groups["match"].Value, GUIOnlineShopping_strSubReg, RegexOptions.Singleline);
                        if (urlMenu.Count > 0)
                        {
                            foreach (Match cat in urlMenu)
                            {
                                if (cat.Success)
                                {
                                   string mUrl = cat.Groups["url"].Value;
                                   string mText = cat.Groups["text"].Value;
                                   string fixText1 = Regex.Replace(mText, "(&amp;)", "&", RegexOptions.Singleline);
                                   string fixText2 = Regex.Replace(fixText1, "(&gt;)", ">", RegexOptions.Singleline);
                                   string fixText3 = Regex.Replace(fixText2, "(&lt;)", "<", RegexOptions.Singleline);
                                   string fixText4 = Regex.Replace(fixText3, "(&quot;)", "", RegexOptions.Singleline);
                                   string fixText5 = Regex.Replace(fixText4, "(&nbsp;)", " ", RegexOptions.Singleline);
                                   string fixText6 = Regex.Replace(fixText5, "(&#39;)", "'", RegexOptions.Singleline);
                                   if (!Buttons.ContainsKey(fixText6))
                                   {
                                       Buttons.Add(fixText6, mUrl);
                                   }
                                }
                            }
                        }
                    }
                }
            }
            catch (ArgumentNullException)
            {
                // A site without a sub-category pattern keeps the buttons it has. Other errors,
                // such as a failed download, reach the caller.
            }
        }
        #endregion

        #region Parse Listings

        /// <summary>
        /// Rebuilds all listing dictionaries from source. When the tag pattern is null, nothing is
        /// cleared and the previous listings remain. Example with three items titled "A", "" and
        /// "A": "A" is stored at index 0. The empty title becomes "2" at index 1. The second "A" is
        /// already a value in Title and is skipped.
        /// </summary>
        public static void getListings()
        {
            try
                {
                    if (GUIOnlineShopping_listingTag != null)
                    {
                        Listings.Clear();
                        Images.Clear();
                        Description.Clear();
                        Link.Clear();
                        Title.Clear();
                        BidPrice.Clear();
                        ReservePrice.Clear();
                        SubTitle.Clear();
                        Closes.Clear();
                        ListingNumber.Clear();
                        Location.Clear();
                        BuyNowPrice.Clear();
                        // If no page has been downloaded yet, source is null and this call throws.
                        // The outer catch then records the method in Error.
                        MatchCollection itemMatches = Regex.Matches(source, GUIOnlineShopping_listingTag, RegexOptions.Singleline);
                        if (itemMatches.Count > 0)
                        {
                            foreach (Match items in itemMatches)
                            {
                                try
                                {
                                    // The index is the number of listings kept so far, so indexes
                                    // run 0, 1, 2 with no gaps, even when items are skipped.
                                    int counter = Listings.Count;
                                    // When the listing pattern fails on an item, every group reads
                                    // as empty. The item is then kept with a numeric title and
                                    // empty fields.
                                    Match parseItem = Regex.Match(items.Groups["match"].Value, GUIOnlineShopping_listingReg, RegexOptions.Singleline);
                                    string fixText1 = Regex.Replace(parseItem.Groups["title"].Value, "(&amp;)", "&", RegexOptions.Singleline);
                                    string fixText2 = Regex.Replace(fixText1, "(&gt;)", ">", RegexOptions.Singleline);
                                    string fixText3 = Regex.Replace(fixText2, "(&lt;)", "<", RegexOptions.Singleline);
                                    string fixText4 = Regex.Replace(fixText3, "(&quot;)", "", RegexOptions.Singleline);
                                    string fixText5 = Regex.Replace(fixText4, "(&nbsp;)", " ", RegexOptions.Singleline);
                                    string fixText6 = Regex.Replace(fixText5, "(&#39;)", "'", RegexOptions.Singleline);
                                    // The condition admits new titles, and it always admits empty
                                    // titles, which get the number counter + 1 as their title.
                                    if (!Title.ContainsValue(fixText6) | fixText6 == "")
                                    {
                                        if (fixText6 == "")
                                        {
                                            int count = counter + 1;
                                            fixText6 = count.ToString();
                                        }
                                        Listings.Add(fixText6, counter);
                                        Title.Add(counter, fixText6);
                                        Link.Add(counter, parseItem.Groups["link"].Value);
                                        SubTitle.Add(counter, parseItem.Groups["subTitle"].Value);
                                        BidPrice.Add(counter, parseItem.Groups["bidPrice"].Value);
                                        ReservePrice.Add(counter, parseItem.Groups["reservePrice"].Value);
                                        Closes.Add(counter, parseItem.Groups["closes"].Value);
                                        ListingNumber.Add(counter, parseItem.Groups["listingNumber"].Value);
                                        Images.Add(counter, parseItem.Groups["image"].Value);
                                        Description.Add(counter, parseItem.Groups["description"].Value);
                                        Location.Add(counter, parseItem.Groups["location"].Value);
                                        BuyNowPrice.Add(counter, parseItem.Groups["buyNow"].Value);
                                    }
                                }
                                catch
                                {
                                    // A failure on one item, such as a title that is already
                                    // taken, drops that item only.
                                    continue;
                                }

                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Covers failures outside the per-item loop. Listings already added before the
                    // failure are kept.
                    Error = ex.TargetSite.ToString();
                }

        }

        #endregion

        /// <summary>
        /// Reads XmlManager's item patterns directly rather than through copies made by getStrings.
        /// It has no try block, so download and pattern errors reach the caller. Its listing number
        /// group is named "listingNum", while getListings uses "listingNumber".
        /// </summary>
        public static void getItem(string pageUrl)
        {
            WebClient client = new WebClient();
            if (pageUrl.StartsWith("/"))
            {
                pageUrl = GUIOnlineShopping_pageUrl + pageUrl;
            }
            if (pageUrl.StartsWith("www"))
            {
                pageUrl = "http://" + pageUrl;
            }

            if (pageUrl.StartsWith("http://") || pageUrl.StartsWith("https://"))
            {
                // Kept in a local variable, so source, and with it getListings, still refers to
                // the last menu page.
                string html = client.DownloadString(pageUrl);
                url = pageUrl;
                Match itemMain = Regex.Match(html, XmlManager.XmlManager_itemsTag, RegexOptions.Singleline);
                if (itemMain.Success)
                {
                    // If this pattern does not match, every group reads as empty and each Item
                    // field becomes an empty string.
                    Match item = Regex.Match(itemMain.Groups["match"].Value, XmlManager.XmlManager_itemsReg, RegexOptions.Singleline);

                    string fixText1 = Regex.Replace(item.Groups["title"].Value, "(&amp;)", "&", RegexOptions.Singleline);
                    string fixText2 = Regex.Replace(fixText1, "(&gt;)", ">", RegexOptions.Singleline);
                    string fixText3 = Regex.Replace(fixText2, "(&lt;)", "<", RegexOptions.Singleline);
                    string fixText4 = Regex.Replace(fixText3, "(&quot;)", "", RegexOptions.Singleline);
                    string fixText5 = Regex.Replace(fixText4, "(&nbsp;)", " ", RegexOptions.Singleline);
                    string fixText6 = Regex.Replace(fixText5, "(&#39;)", "'", RegexOptions.Singleline);
                    ItemTitle = fixText6;

                    ItemLink = item.Groups["link"].Value;
                    ItemSubTitle = item.Groups["subTitle"].Value;
                    ItemBidPrice = item.Groups["bidPrice"].Value;
                    ItemReservePrice = item.Groups["reservePrice"].Value;
                    ItemCloses = item.Groups["closes"].Value;
                    ItemListingNumber = item.Groups["listingNum"].Value;
                    ItemImages = item.Groups["image"].Value;
                    ItemDescription = item.Groups["description"].Value;
                    ItemLocation = item.Groups["location"].Value;
                    ItemBuyNowPrice = item.Groups["buyNow"].Value;
                }
            }
        }
    }
}
