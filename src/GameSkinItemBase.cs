using UnityEngine;

public class GameSkinItemBase : CollectionItem<GameSkinItemBase>
{
    public enum LockState
    {
        Free,
        Money,
        RoundTopScore,
        TotalScore,
        VideoAd
    }

    public GameObject   skinPrefab;
    public LockState    lockState;
    public string       lockInfo;

    string UnlockedKey => "SkinUnlocked_" + name;
    string SelectedKey => "SkinSelected_" + name;

    // Money and VideoAd skins stay locked until bought or watched, score skins until reached.
    public bool IsLocked {
        get {
            switch (lockState) {
                case LockState.Money:
                case LockState.VideoAd:
                    return !PlayerSettingRW.GetPlayerBoolValue(UnlockedKey, false);
                case LockState.RoundTopScore:
                    return PlayerWarehouse.BestScoreRecord < int.Parse(lockInfo);
                case LockState.TotalScore:
                    return PlayerWarehouse.PlayerTotalScore < int.Parse(lockInfo);
            }
            return false;
        }
    }

    public override void InitItem()
    {
        Selected = PlayerSettingRW.GetPlayerBoolValue(SelectedKey, false);
        onSelectionChanged += (item, selected) => PlayerSettingRW.SetPlayerValue(SelectedKey, selected);
    }

    public override void OnClickItem()
    {
        if (IsLocked) {
            GetComponentInParent<SkinPanel>().unlockAlert.ShowAlert(skinPrefab, lockState, lockInfo, () => {
                PlayerSettingRW.SetPlayerValue(UnlockedKey, true);
                base.OnClickItem();
            });
        } else {
            base.OnClickItem();
        }
    }
}
