/// <summary>
/// Item info and quantity passed to DealFrame.Init for a single deal.
/// </summary>
public class DealFrameInitData
{
    public InventoryObjectInfo ObjectInfo { get; set; }
    public int Count { get; set; }
}
