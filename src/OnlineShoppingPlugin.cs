namespace OnlineShopping {
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Threading;
    using System.Windows.Forms;
    using MediaPortal.GUI.Library;
    using Action = MediaPortal.GUI.Library.Action;

    /// <summary>
    /// Icon resource names must match the embedded resource paths.
    /// </summary>
    [PluginIcons("OnlineShopping.OnlineShoppingEnabled.png", "OnlineShopping.OnlineShoppingDisabled.png")] 
    public class OnlineShoppingPlugin : GUIWindow, ISetupForm, IShowPlugin {
        #region Variables
        /// <summary>
        /// Site list; bound to control id 50 in the skin.
        /// </summary>
        [SkinControlAttribute(50)]
        protected GUIListControl List = null;
        /// <summary>
        /// Listings of the chosen site; bound to control id 51 in the skin.
        /// </summary>
        [SkinControlAttribute(51)]
        protected GUIListControl ListItems = null;
        List<string> breadCrumb = new List<string>();
        private BackgroundWorker worker;
        /// <summary>
        /// The GUI thread's context, on which the worker rebuilds the lists.
        /// </summary>
        private SynchronizationContext guiContext;

        #endregion Variables

        #region IShowPlugin Members

        /// <summary>
        /// Returning true shows the plugin on the default home screen.
        /// </summary>
        bool IShowPlugin.ShowDefaultHome() {
            return true;
        }

        #endregion
    
        #region ISetupForm Members

        // Returns the name of the plugin which is shown in the plugin menu
        public string PluginName() {
            return "Online Shopping";
        }
  
        public string Description() {
            return "Shop Online using MediaPortal";
        }

        public string Author() {
            return "Alex Morgan";
        }

        // Show the configuration menu for this plugin
        public void ShowPlugin() {
            // The setup dialog is modal and blocks until it is closed.
            using (Configuration frm = new Configuration()) {
                frm.ShowDialog();
            }
        }

        // Indicates whether plugin can be enabled/disabled
        public bool CanEnable() {
            return true;
        }
  
        public int GetWindowId() {
            return 6665;
        }
  
        // Indicates if plugin is enabled by default;
        public bool DefaultEnabled() {
            return true;
        }

        public bool HasSetup() {
            return true;
        }
  

        // Returns the path to the plugin logo
        public bool GetHome(out string strButtonText, out string strButtonImage, out string strButtonImageFocus, out string strPictureImage) {
            strButtonText = PluginName();
            // Empty button images let the skin's defaults apply. Only the hover picture is set.
            strButtonImage = string.Empty;
            strButtonImageFocus = string.Empty;
            strPictureImage = "hover_onlineShopping.png";
            return true;
        }
        #endregion

        #region GUIWindow
        // Override the windows GetID so that the MediaPortal knows what id we're using. 
        // the id used here MUST be the same id as the GetWindowId of the SetupForm
        public override int GetID { 
            get{ 
                // This must equal GetWindowId, or MediaPortal cannot match this window with its
                // setup entry.
                return 6665; 
            }
            set{ 
                // The window id is fixed, so assignments are ignored.
                return; // since we override the GetID property we have to override
                // the set property as well
            }
        }

        // This overrides the windows Init. Is basicly what happens when the plugin is loaded
        public override bool Init() { 
            // Init fails if the skin has no myShopping.xml. Controls 50 and 51 in that file bind
            // to List and ListItems.
            return Load(GUIGraphicsContext.Skin + @"\myShopping.xml");  // Load the skin file
        }

        public void test() {
           this.OnPageLoad();
        }

        // This is a function specific to MediaPortal plugins. It is called when the OnPageLoad of the plugin is called.
        protected override void OnPageLoad() { 

            //--Properties can be used in several different places in mediaPortal
            GUIPropertyManager.SetProperty("#onlineShopping.state", "Home");
            GUIPropertyManager.SetProperty("#onlineShopping.name", "Online Shopping");

            XmlManager xml = new XmlManager();
            // The lists and Buttons are cleared before the site names are read, so entries from an
            // earlier page load do not carry over into the list.
            List.ListItems.Clear();
            ListItems.ListItems.Clear();
            SiteParser.Buttons.Clear();
            xml.getSiteNames();
            foreach (string current in SiteParser.Buttons.Keys) {
                GUIListItem list = new GUIListItem();
                list.Label = current;
                list.IconImage = "remote_green.png";
                List.Add(list);
            }
        }

        private void Create() {
            //--Let's clear the list first
            List.ListItems.Clear();

            GUIListItem back;
            GUIListItem list;
            // With no buttons, the site list is left empty and only the site logo property is
            // updated.
            if (SiteParser.Buttons.Count != 0) {
                // A "Back" entry with ItemId 0 is added first only when SiteParser has a
                // breadcrumb to return to.
                if (SiteParser.breadCrumb.Count > 0) {
                    back = new GUIListItem();
                    back.ItemId = 0;
                    back.IconImage = "defaultFolderBack.png";
                    back.Label = "Back";
                    List.Add(back);
                }
                foreach (string current in SiteParser.Buttons.Keys) {
                    list = new GUIListItem();
                    list.Label = current;
                    List.Add(list);
                }
            }

            GUIPropertyManager.SetProperty("#onlineShopping.siteLogo", SiteParser.GUIOnlineShopping_siteLogo);
        }

        private void CreateListings() {
            //--Let's clear the list first
            ListItems.ListItems.Clear();

            SiteParser.getListings();

            GUIPropertyManager.SetProperty("#onlineShopping.name", "Online Shopping");

            //--Let's add the listings
            GUIListItem list;
            // Listings maps each listing label to an index. That index addresses the parallel
            // Images, BidPrice, Description and Link collections, so all of them must hold an
            // entry at every index Listings hands out.
            foreach (KeyValuePair<string, int> current in SiteParser.Listings) {
                list = new GUIListItem();
                // Only image values starting with "h" are used as the icon, as web addresses
                // would. Anything else, including an empty string, falls back to the bundled
                // default picture.
                if (SiteParser.Images[current.Value].StartsWith("h")) {
                    list.IconImage = SiteParser.Images[current.Value]; //--Image on the left
                }
                else {
                    list.IconImage = "defaultPictureMid.png";
                }
                list.Label = current.Key;
                list.Label2 = SiteParser.BidPrice[current.Value];
                list.Label3 = SiteParser.Description[current.Value];
                ListItems.Add(list);
            }
        }

        // handle what happens when certain things are triggered on our screen
        public override void OnAction(Action action) {
            //--If the user selects the BACK button

            switch (action.wID) {
                case Action.ActionType.ACTION_PREVIOUS_MENU:
                    string state = GUIPropertyManager.GetProperty("#onlineShopping.state");
                    // From the details view, Back only resets the state to "Home" and returns
                    // before the breadcrumb checks. It never leaves a page in that case.
                    if (state == "details") {
                        GUIPropertyManager.SetProperty("#onlineShopping.state", "Home");
                        return;
                    }
                    // This uses SiteParser's static breadCrumb. "Back" asks the parser for the
                    // previous page, then rebuilds both lists from what it now holds.
                    if (SiteParser.breadCrumb.Count > 0) {
                        GUIWaitCursor.Show();
                        GUIPropertyManager.SetProperty("#onlineShopping.state", "Home");
                        SiteParser.getSite("Back");
                        this.Create();
                        this.CreateListings();
                        GUIWaitCursor.Hide();
                        return;
                    }
                    // This checks this window's own breadCrumb field, not SiteParser's. It is
                    // reached only when SiteParser.breadCrumb is empty.
                    if (breadCrumb.Count == 0) {
                        GUIWaitCursor.Show();
                        GUIWindowManager.ShowPreviousWindow();
                        GUIPropertyManager.SetProperty("#onlineShopping.state", "Home");
                        if (worker != null) {
                            // The worker exists only after a site has been selected, hence the
                            // null check.
                            worker.CancelAsync();
                        }
                        GUIWaitCursor.Hide();
                        return;
                    }
                    // Any other case falls through to the base handling below.
                    break;

            }
            base.OnAction(action);
            GUIWaitCursor.Hide();
        }

        // handles clicking something on our window
        protected override void OnClicked(int controlId, GUIControl control, Action.ActionType actionType) {
            if (control == List) OnListSelect(); //--Selected a site
            if (control == ListItems) OnListItemsSelect(); //--Selected a listing
            base.OnClicked(controlId, control, actionType);
        }

        /// <summary>
        /// This runs on the BackgroundWorker thread and has the GUI thread rebuild both list
        /// controls, unless the window was left in the meantime.
        /// </summary>
        private void GetSite(Object sender, DoWorkEventArgs e) {
            try {
                SiteParser.getSite(List.SelectedListItem.Label);
                if (worker.CancellationPending) {
                    return;
                }
                guiContext.Send(delegate {
                    this.Create();
                    this.CreateListings();
                    //--Let's select the first item
                    List.SelectedListItemIndex = 0;
                }, null);
            }
            catch (Exception ex) {
                // On failure the selected site's icon is swapped, so the site is visibly marked in
                // the list.
                Log.Error("GetSite " + ex.Message);
                //--We've encountered an error.. modify the current selected item's icon
                List.SelectedListItem.IconImage = "tvguide_record_button.png";
            }
        }

        private void OnListSelect() {
            // A selection made while a site is still loading is ignored.
            if (worker != null && worker.IsBusy) {
                return;
            }
            // The wait cursor is hidden as soon as the worker is started, not when GetSite
            // finishes.
            GUIWaitCursor.Show();
            try {
                guiContext = AsyncOperationManager.SynchronizationContext;
                worker = new BackgroundWorker();
                worker.DoWork += new DoWorkEventHandler(GetSite);
                worker.RunWorkerAsync();
                worker.WorkerSupportsCancellation = true;
            }
            catch (Exception ex) {
                Log.Error("Listing error " + ex.Message);
            }

            GUIWaitCursor.Hide();
        }

        private void OnListItemsSelect() {
            //--Get the listing from items list
            int current = SiteParser.Listings[ListItems.SelectedListItem.Label];
            string link = SiteParser.Link[current];
            
            SiteParser.getItem(link);

            // Setting the state to "details" is what makes the next Back press return here instead
            // of changing pages.
            GUIPropertyManager.SetProperty("#onlineShopping.state", "details");
            GUIPropertyManager.SetProperty("#onlineShopping.title", SiteParser.ItemTitle);
            GUIPropertyManager.SetProperty("#onlineShopping.location", SiteParser.ItemLocation);
            GUIPropertyManager.SetProperty("#onlineShopping.reservePrice", SiteParser.ItemReservePrice);
            GUIPropertyManager.SetProperty("#onlineShopping.bidPrice", SiteParser.ItemBidPrice);
            GUIPropertyManager.SetProperty("#onlineShopping.image", SiteParser.ItemImages);
            GUIPropertyManager.SetProperty("#onlineShopping.buyNow", SiteParser.ItemBuyNowPrice);
            GUIPropertyManager.SetProperty("#onlineShopping.description", SiteParser.ItemDescription);
            GUIPropertyManager.SetProperty("#onlineShopping.closes", SiteParser.ItemCloses);
            GUIPropertyManager.SetProperty("#onlineShopping.listingNum", SiteParser.ItemListingNumber);
            GUIPropertyManager.SetProperty("#onlineShopping.link", SiteParser.ItemLink);
            GUIPropertyManager.SetProperty("#onlineShopping.subTitle", SiteParser.ItemSubTitle);
        }
        #endregion
    }
}
