/*
 * Shows up to three sale badges on a hatch button. The regular and accumulated sale badges are set
 * together by InitMinimonHatch, and the high-pet sale badge is set on its own by
 * SetHighPetSaleEvent. Each badge is switched on or off by its flag, and when on it shows the
 * original price and the percent, written to both a text and its shadow.
 */
using UnityEngine;

public class HatchSaleIconController : MonoBehaviour
{
    public GameObject _saleIcon;
    public GameObject _saleIconAccum;
    public GameObject _saleIconHighPet;

    public SpriteText _saleOrgPriceText;
    public SpriteText _salePercentText;
    public SpriteText _salePercentTextShadow;

    public SpriteText _saleAccumOrgPriceText;
    public SpriteText _saleAccumPercentText;
    public SpriteText _saleAccumPercentTextShadow;

    public SpriteText _saleHighPetOrgPriceText;
    public SpriteText _saleHighPetPercentText;
    public SpriteText _saleHighPetPercentTextShadow;

    /// <summary>
    /// Both badges show the same original price with their own percent. A badge whose icon is
    /// unassigned is skipped, so its texts stay untouched.
    /// </summary>
    public void InitMinimonHatch(uint OrginalPrice, bool bIsOnSale, uint salePercent, bool bIsOnSaleAccum, uint saleAccumPercent)
    {
        if (_saleIcon != null)
        {
            if (bIsOnSale)
            {
                _saleIcon.SetActive(true);
                _saleOrgPriceText.Text = OrginalPrice.ToString();
                _salePercentText.Text = salePercent.ToString();
                _salePercentTextShadow.Text = salePercent.ToString();
            }
            else
            {
                _saleIcon.SetActive(false);
            }
        }

        if (_saleIconAccum != null)
        {
            if (bIsOnSaleAccum)
            {
                _saleIconAccum.SetActive(true);
                _saleAccumOrgPriceText.Text = OrginalPrice.ToString();
                _saleAccumPercentText.Text = saleAccumPercent.ToString();
                _saleAccumPercentTextShadow.Text = saleAccumPercent.ToString();
            }
            else
            {
                _saleIconAccum.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Works independently of InitMinimonHatch, so calling one leaves the other's badges as they
    /// were.
    /// </summary>
    public void SetHighPetSaleEvent(uint orginalPrice, bool bIsOnSaleHighPet, byte saleHighPetPercent)
    {
        if (_saleIconHighPet != null)
        {
            if (bIsOnSaleHighPet)
            {
                _saleIconHighPet.SetActive(true);
                _saleHighPetOrgPriceText.Text = orginalPrice.ToString();
                _saleHighPetPercentText.Text = saleHighPetPercent.ToString();
                _saleHighPetPercentTextShadow.Text = saleHighPetPercent.ToString();
            }
            else
            {
                _saleIconHighPet.SetActive(false);
            }
        }
    }
}
