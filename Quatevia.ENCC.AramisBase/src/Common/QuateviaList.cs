using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace Quatevia.ENCC.AramisBase.Common
{
    /// <summary>
    /// Liste liée à une grille, triée sur place quand l'utilisateur clique une colonne : l'index
    /// de la ligne courante de la grille reste celui de l'élément dans la liste.
    /// </summary>
    public class QuateviaList<T> : BindingList<T>
    {
        private bool _estTriee;
        private PropertyDescriptor _proprieteTri;
        private ListSortDirection _sensTri;

        protected override bool SupportsSortingCore { get { return true; } }
        protected override bool IsSortedCore { get { return _estTriee; } }
        protected override PropertyDescriptor SortPropertyCore { get { return _proprieteTri; } }
        protected override ListSortDirection SortDirectionCore { get { return _sensTri; } }

        protected override void ApplySortCore(PropertyDescriptor prop, ListSortDirection direction)
        {
            List<T> elements = direction == ListSortDirection.Ascending
                ? Items.OrderBy(x => prop.GetValue(x)).ToList()
                : Items.OrderByDescending(x => prop.GetValue(x)).ToList();
            Items.Clear();
            foreach (T element in elements)
                Items.Add(element);
            _proprieteTri = prop;
            _sensTri = direction;
            _estTriee = true;
            OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
        }

        protected override void RemoveSortCore()
        {
            _estTriee = false;
        }
    }
}
