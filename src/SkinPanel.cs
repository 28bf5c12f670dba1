using System;

public class SkinPanel : CollectionView<GameSkinItemBase>
{
    public UnlockAlert unlockAlert;
    Action onClosed;

    public void ShowPanel(Action onClosed)
    {
        this.onClosed = onClosed;
        gameObject.SetActive(true);
    }

    public void ClosePanel()
    {
        gameObject.SetActive(false);

        var closed = onClosed;
        onClosed = null;
        closed?.Invoke();
    }

    public void DestoryPanel()
    {
        Destroy(gameObject);
    }
}
