/*
 * Collects the CollectionItem children under contentView and subscribes to their selection events
 * at Start. When the mode is Single and an item becomes selected, every other selected item is
 * cleared, and then the change is passed on to listeners.
 */
using System.Collections.Generic;
using UnityEngine;

public class CollectionView<T> : MonoBehaviour where T : CollectionItem<T>
{
    public event CollectionItem<T>.OnSelectionChanged onItemSelectionChanged;

    public enum ItemSelection
    {
        None,
        Single,
        Multiple
    }

    public GameObject contentView;
    public ItemSelection itemSelection;
    public List<T> Items
    {
        get 
        {
            // Builds a new list on each read by searching the children. Items added later are only
            // subscribed if RegistItems runs again.
            return new List<T>(contentView.GetComponentsInChildren<T>());
        }
    }

    private void Start()
    {
        RegistItems();
    }
    public void RegistItems()
    {
        foreach (var item in Items)
        {
            item.InitItem();
            item.onSelectionChanged += OnItemSelectionChanged;
        }
    }

    private void OnItemSelectionChanged(T item, bool selected)
    {
        // None and Multiple skip this pass, and so does a deselection.
        if (selected && itemSelection == ItemSelection.Single)
        {
            foreach (var eachItem in Items)
            {
                if (eachItem != item && eachItem.Selected)
                {
                    eachItem.Selected = false;
                }
            }
        }
        if (onItemSelectionChanged != null)
        {
            onItemSelectionChanged(item, selected);
        }
    }
}
