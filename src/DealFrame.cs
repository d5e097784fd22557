/*
 * Shows one deal item in the sale window. Init writes the localized name and a count label, then
 * spawns the item's game prefab under this frame, capped at a maximum size of 120. ResetView
 * removes the spawned view and clears the labels and data.
 */
using UnityEngine;

[AddComponentMenu("FC/Sale Window/Deal Frame")]
public class DealFrame : MonoBehaviour, IDataView<DealFrameInitData>
{
    public SpriteText nameText;
    public SpriteText countText;

    private GameObject dataView;
    private DealFrameInitData initData;
    
    public void Init(DealFrameInitData data)
    {
        initData = data;
        nameText.Text = initData.ObjectInfo.getNameLoc();
        // The count label appears only for quantities above one: 3 shows "x 3", while 1 or 0 shows
        // nothing.
        if (initData.Count > 1)
        {
            countText.Text = "x " + initData.Count.ToString();
        }
        else
        {
            countText.Text = string.Empty;
        }
        // Init does not destroy an earlier dataView, so ResetView is what removes the previous
        // item.
        dataView = (GameObject)Instantiate(initData.ObjectInfo.GetGamePrefab());
        dataView.transform.parent = this.transform;
        dataView.transform.setLocalPosition(0, 0, -0.2f);
        dataView.transform.setLocalScale(1, 1, 1);
        dataView.GetComponent<SpriteBase>().setMaxSize(120.0f);
    }
    
    public void ResetView()
    {
        if (dataView)
        {
            Destroy(dataView);
            dataView = null;
        }
        nameText.Text = string.Empty;
        countText.Text = string.Empty;
        initData = null;
    }
}
