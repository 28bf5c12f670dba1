using UnityEngine;

public class CollectionItem<T> : MonoBehaviour where T : CollectionItem<T>
{
    public delegate void OnSelectionChanged(T item, bool selected);
    public event OnSelectionChanged onSelectionChanged;

    bool selected;

    public bool Selected {
        get { return selected; }
        set {
            if (selected != value) {
                selected = value;
                onSelectionChanged?.Invoke((T)this, value);
            }
        }
    }

    public virtual void InitItem()
    {
    }

    public virtual void OnClickItem()
    {
        Selected = true;
    }
}
