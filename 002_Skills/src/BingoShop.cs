/*
 * Fills the bingo ticket shop from a server message. It shows the owned ticket count, clears the
 * list, and builds one BingoTicketListItem from the template for each product, with code, price,
 * quantity, bonus and an icon frame. Closing hands back to LpLobbyControl.
 */
using UnityEngine;

public class BingoShop : MonoBehaviour
{
    public UIScrollList _shopList;
    public BingoTicketListItem _ticketListItem;
    public SpriteText _ownTickets;

    public void InitBingoTicketShop(XXP_LINEPANGPANG_V29_9_BingoTicketShopToC msg)
    {
        Logger.Log("InitBingoTicketShop");
        _ownTickets.Text = msg.ticket.ToString();

        _shopList.ClearList(true);
        foreach (var p in msg.productList)
        {
            var shopItem = _shopList.CreateItem(_ticketListItem.gameObject) as BingoTicketListItem;
            shopItem.itemCode = (uint)p.code;
            // Formats with N0, so a price of 1500 shows as "x1,500" under an English culture.
            shopItem._price.Text = "x" + p.price.ToString("N0");
            shopItem._quantity.Text = p.count.ToString();
            shopItem._bonus.Text = string.Format(StringValues.ShopBonusCount, p.bonus);

            var icon = shopItem._icon;
            // The icon frame follows the item's list index, clamped to the available animations.
            // With 3 animations, the item at index 4 gets frame 2. The call runs through
            // DoActiveTask.
            icon.DoActiveTask(() => 
            {
                icon.PlayAnim(Mathf.Clamp(shopItem.Index, 0, icon.animations.Length-1));
            });
        }
    }

    void OnCloseShopButtonClicked()
    {
        Logger.Log("OnCloseShopButtonClicked");
        LpLobbyControl.instance.OnCloseCommonLobbyState();
    }
}
