using Assets.Source.UI.Base;

namespace Assets.Source.UI
{
    /// <summary> The panel of cash packs; its buttons call Purchaser.BuyProduct </summary>
    public class AddCashPanel : BasePanel
    {
    }
}
