/*
 * Lists the daylight products the user can pick from and reports which one was picked. On
 * construction it loads every daylight system from the persistence service and wraps each in a
 * DTO. Hierarchy selection messages and breadcrumb messages replace the list with the articles of
 * the chosen hierarchy element. Picking a product stores it in SelectedArticle and closes the
 * screen, and the hosting shell reads that property to open the details.
 */
using System.Collections.Generic;
using System.Linq;

using Caliburn.Micro;

using Dial.Tgl.Data.Model.Article.Base;
using Dial.Tgl.Data.Services;
using Dial.Tgl.Plugin.Gui.Configuration;
using Dial.Tgl.Plugin.Gui.EventAggregation;
using Dial.Tgl.Plugin.Gui.EventAggregation.Hierarchy;
using Dial.Tgl.Plugin.Gui.Helpers;
using Dial.Tgl.Plugin.Gui.Model;
using Dial.Tgl.Plugin.Gui.ViewModels.Abstract;
using Microsoft.Win32;
using Ninject;

namespace Dial.Tgl.Plugin.Gui.ViewModels.Search
{
    public class PictureSearchViewModel : ViewModelBaseScreen,
        IHandle<HierarchySelectedMessage>,
        IHandle<BreadCrumbSelectedMessage>
    {

        #region binding props

        private BindableCollection<DayLightSystemDto> _products;

        public string ProductsLabel
        {
            get
            {
                // For example, 12 products give "12 " followed by the resource text and ": ". The
                // value is derived from Products.Count, so every handler that changes the list
                // raises a change notification for it itself.
                return $"{Products.Count} {Resource.ProductsLabel}: ";
            }
        }

        public BindableCollection<DayLightSystemDto> Products
        {
            get { return _products ?? (_products = new BindableCollection<DayLightSystemDto>()); }
            set
            {
                _products = value;
                NotifyOfPropertyChange(() => Products);
            }
        }

        private DayLightSystem _selectedArticle;

        public DayLightSystem SelectedArticle
        {
            get { return _selectedArticle; }
            // Set only by this class, in OnArticleSelected.
            protected set
            {
                _selectedArticle = value;
                NotifyOfPropertyChange(() => SelectedArticle);
            }
        }

        #endregion


        /// <summary>
        /// Initializes a new instance of the <see cref="PictureSearchViewModel" /> class.
        /// </summary>
        public PictureSearchViewModel()
        {
            IEnumerable<DayLightSystemDto> products = PersistenceService.DayLights.GetAll()
                .Select(dls => new DayLightSystemDto(dls));

            Products.AddRange(products);
        }

        public void OnArticleSelected(DayLightSystemDto dayLightSystemDto)
        {
            SelectedArticle = dayLightSystemDto.DayLightSystem;
            // The article is stored before closing because the shell reads SelectedArticle while
            // the screen is being deactivated.
            TryClose(true);
        }

        /// <summary>
        /// Handles the specified hierarchy selected message.
        /// </summary>
        /// <param name="message">The message.</param>
        public void Handle(HierarchySelectedMessage message)
        {
            var dayLightSystems = new List<DayLightSystem>();
            // Selected lists the articles of the element and its children, and Unselected lists
            // those of its parent; this relies on the element having a parent. Any other selection
            // type does not clear the list, adds nothing and only refreshes the label.
            switch (message.SelectionType)
            {
                case SelectionType.Selected:
                    Products.Clear();
                    dayLightSystems.AddRange(message.HierarchyElement.GetCurrentAndChildArticle());
                    break;
                case SelectionType.Unselected:
                    Products.Clear();
                    dayLightSystems.AddRange(message.HierarchyElement.Parent.GetCurrentAndChildArticle());
                    break;
            }
            if (dayLightSystems.Any())
            {
                Products.AddRange(dayLightSystems.Select(dls => new DayLightSystemDto(dls)));
            }
            NotifyOfPropertyChange(() => ProductsLabel);
        }

        /// <summary>
        /// Handles the specified bread crumb selected message.
        /// </summary>
        /// <param name="breadCrumbSelectedMessage">The bread crumb selected message.</param>
        public void Handle(BreadCrumbSelectedMessage breadCrumbSelectedMessage)
        {
            // Unlike the hierarchy handler, this always clears and refills the list, even when the
            // element has no articles.
            var dayLightSystems = breadCrumbSelectedMessage.SelectedHierarchy.GetCurrentAndChildArticle();
            Products.Clear();
            IEnumerable<DayLightSystemDto> products = dayLightSystems.Select(dls => new DayLightSystemDto(dls));
            Products.AddRange(products);
            NotifyOfPropertyChange(() => ProductsLabel);
        }
    }
}
