using System;

public class SkinPanel : CollectionView<GameSkinItemBase>
{
    public const string SelectedSkinKey = "SelectedSkin";

    public UnlockAlert unlockAlert;
    Action onClosed;

    void Awake()
    {
        // InitItem selects the kept skin again.
        onItemSelectionChanged += (item, selected) => {
            if (selected) {
                PlayerSettingRW.SetPlayerValue(SelectedSkinKey, item.name);
            }
        };
    }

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

    public void ShowUnlockAlert(GameSkinItemBase item)
    {
        unlockAlert.ShowAlert(item.skinPrefab, item.lockState, item.lockInfo, () => {
            item.Unlock();
            item.OnClickItem();
        });
    }
}
