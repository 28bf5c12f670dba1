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

    public void Unlock()
    {
        PlayerSettingRW.SetPlayerValue(UnlockedKey, true);
    }

    public override void InitItem()
    {
        Selected = PlayerSettingRW.GetPlayerStringValue(SkinPanel.SelectedSkinKey, "") == name;
    }

    public override void OnClickItem()
    {
        if (IsLocked) {
            GetComponentInParent<SkinPanel>().ShowUnlockAlert(this);
        } else {
            base.OnClickItem();
        }
    }
}
