/*
 * Checks the tree helpers of HierarchyElement on a chain top (1) → roof (2) → cupolas (3), with a
 * film system (10) on top and a cupola (11) on cupolas. Each test gets a fresh tree from the
 * constructor, so selection changes and added texts don't carry over to other tests.
 */
using System.Linq;
using Dial.Tgl.Data.Model.Article;
using Dial.Tgl.Data.Model.Culture;
using Dial.Tgl.Data.Model.Marketing;
using Dial.Tgl.Data.Services;
using Xunit;

namespace Jaldetia.Tests
{
    public class CatalogueModelTests
    {
        private readonly HierarchyElement _top = new HierarchyElement { Id = 1 };
        private readonly HierarchyElement _roof = new HierarchyElement { Id = 2 };
        private readonly HierarchyElement _cupolas = new HierarchyElement { Id = 3 };
        private readonly FilmSystem _film = new FilmSystem { Id = 10 };
        private readonly RoofLightSystem _cupola = new RoofLightSystem { Id = 11 };

        public CatalogueModelTests()
        {
            Link(_top, _roof);
            Link(_roof, _cupolas);
            _top.DayLightSystems.Add(_film);
            _cupolas.DayLightSystems.Add(_cupola);
        }

        /// <summary>
        /// Sets both directions because the tested helpers walk up through Parent and down through
        /// Childs.
        /// </summary>
        private static void Link(HierarchyElement parent, HierarchyElement child)
        {
            child.Parent = parent;
            parent.Childs.Add(child);
        }

        [Fact]
        public void ParentListRunsFromTheElementUpToTheTop()
        {
            // The list starts with the element itself and ends at the element whose Parent is
            // null.
            Assert.Equal(new[] { 3, 2, 1 }, _cupolas.GetParentList().Select(e => e.Id));
            Assert.Same(_top, _cupolas.GetTopParent());
            Assert.Same(_top, _top.GetTopParent());
        }

        [Fact]
        public void UnselectingReachesEveryDescendant()
        {
            // Top stays outside the call below, which shows that unselecting moves only down the
            // tree.
            _top.IsSelected = _roof.IsSelected = _cupolas.IsSelected = true;

            _roof.UnselectSelfAndChilds();

            Assert.False(_roof.IsSelected);
            Assert.False(_cupolas.IsSelected);
            Assert.True(_top.IsSelected);
        }

        [Fact]
        public void CurrentAndChildArticlesCollectTheWholeSubtree()
        {
            // The element's own systems come before its children's, so top gives 10 then 11, and
            // roof, which has none of its own, gives only 11.
            Assert.Equal(new[] { 10, 11 }, _top.GetCurrentAndChildArticle().Select(d => d.Id));
            Assert.Equal(new[] { 11 }, _roof.GetCurrentAndChildArticle().Select(d => d.Id));
        }

        /// <summary>
        /// For 1031 the translation wins. The 1036 translation is blank, so the test expects it to
        /// count as missing: with before set, the content is used, otherwise the result is null. No
        /// Description text exists, so that lookup gives null even with before set.
        /// </summary>
        [Fact]
        public void GetLdiPrefersTheTranslationThenTheContentOnlyWhenAskedThenNull()
        {
            var name = new TranslatableContent { Type = TranslationType.Name, Content = "Roof lights" };
            name.Translations.Add(new Translation { Lcid = 1031, Content = "Lichtkuppeln" });
            name.Translations.Add(new Translation { Lcid = 1036, Content = " " });
            _roof.LangDependentInfos.Add(name);

            Assert.Equal("Lichtkuppeln", _roof.GetLdi(1031));
            Assert.Equal("Roof lights", _roof.GetLdi(1036, before: true));
            Assert.Null(_roof.GetLdi(1036));
            Assert.Null(_roof.GetLdi(1031, TranslationType.Description, true));
        }
    }
}
