/// <summary>
/// Maps UI panel enum values to a prefab path and to the component type to use for that panel,
/// through two parallel switches keyed on the same values. A value missing from the first switch
/// gets an empty path, and one missing from the second gets null, so both switches must list the
/// same cases. Prefab paths are UI_PANEL plus a name.
/// </summary>
public static class UIPathDefines
{
    /// <summary>
    /// Builds the path by prefixing the panel name, so SetPanel gives "UIPanel/SetPanel"; any value
    /// not listed returns string.Empty.
    /// </summary>
    public static string GetPrefabPathByType(EnumUIType uiType)
    {
        string prefabInPanelName = string.Empty;
        switch (uiType)
        {
            case EnumUIType.AptitudePanel:
                prefabInPanelName = UI_PANEL + "AptitudePanel";
                break;
            case EnumUIType.BackPackSys:
                prefabInPanelName = UI_PANEL + "BackPackSys";
                break;
            case EnumUIType.InputMessageBox:
                prefabInPanelName = UI_PANEL + "InputMessageBox";
                break;
            case EnumUIType.JJCPanel:
                prefabInPanelName = UI_PANEL + "JJCPanel";
                break;
            case EnumUIType.MarketPanel:
                prefabInPanelName = UI_PANEL + "MarketPanel";
                break;
            case EnumUIType.RankingPanel:
                prefabInPanelName = UI_PANEL + "RankingPanel";
                break;
            case EnumUIType.SetPanel:
                prefabInPanelName = UI_PANEL + "SetPanel";
                break;
            case EnumUIType.ShopPanel:
                prefabInPanelName = UI_PANEL + "ShopPanel";
                break;
            // The English shop has its own prefab but uses the same ShopPanel script as the
            // default shop (see the second switch).
            case EnumUIType.ShopPanel_english:
                prefabInPanelName = UI_PANEL + "ShopPanel_english";
                break;
            case EnumUIType.StudySkillPanel:
                prefabInPanelName = UI_PANEL + "StudySkillPanel";
                break;
            case EnumUIType.GoBossPanel:
                prefabInPanelName = UI_PANEL + "GoBossPanel";
                break;
        }

        return prefabInPanelName;
    }

    /// <summary>
    /// Returns the component type for the panel, or null for any value not listed. Several script
    /// names differ from the panel names, such as BackPackSys mapping to BackpackSysteam and
    /// GoBossPanel to ScrUITanChuangPanle.
    /// </summary>
    public static System.Type GetUIScriptByType(EnumUIType uiType)
    {
        System.Type type = null;

        switch (uiType)
        {
            case EnumUIType.AptitudePanel:
                type = typeof(AptitudePanel);
                break;
            case EnumUIType.BackPackSys:
                type = typeof(BackpackSysteam);
                break;
            case EnumUIType.InputMessageBox:
                type = typeof(InputMessageBox);
                break;
            case EnumUIType.JJCPanel:
                type = typeof(JJCPanel);
                break;
            case EnumUIType.MarketPanel:
                type = typeof(MarketPanelPageVersion);
                break;
            case EnumUIType.RankingPanel:
                type = typeof(RankingPanel);
                break;
            case EnumUIType.SetPanel:
                type = typeof(SetPanel);
                break;
            case EnumUIType.ShopPanel:
                type = typeof(ShopPanel);
                break;
            case EnumUIType.ShopPanel_english:
                type = typeof(ShopPanel);
                break;
            case EnumUIType.StudySkillPanel:
                type = typeof(StudySkillPanel);
                break;
            case EnumUIType.GoBossPanel:
                type = typeof(ScrUITanChuangPanle);
                break;
        }

        return type;
    }

    /// <summary>
    /// The trailing slash lets panel names be appended directly to form a path.
    /// </summary>
    public const string UI_PANEL="UIPanel/";
    public const string UI_CONTROLS_PREFAB="UIPrefabs/Control";
    public const string UI_SUBUI_PREFAB="UIPrefabs/SubUI";
    public const string UI_ICON_PATH="Icon";

}
