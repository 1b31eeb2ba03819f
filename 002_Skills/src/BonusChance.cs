/*
 * Runs a bonus-chance popup. SetInfo fills the price, score and sale labels and keeps the price
 * for the purchase check. ShowLuckyTimePopup reveals the popup with a sound after a delay. The
 * close button sends the score result; the purchase button buys the chance.
 */
using UnityEngine;

public class BonusChance : CaramelBehaviour
{
  public SpriteText _priceLabel;

  public SpriteText _currentScore;

  public SpriteText _bestScore;

  public PackedSprite _onSale;

  private uint _price = 5;

  public void SetInfo(int price, int currentScore, int bestScore, bool onSale)
  {
    _price = (uint)price;
    _priceLabel.Text = price.ToString();

    _currentScore.Text = currentScore.ToString("N0");
    _bestScore.Text = bestScore.ToString("N0");

    _onSale.gameObject.SetActive(onSale);
  }

  public void ShowLuckyTimePopup()
  {
    // The string must match ShowPopup, which runs 1.5 seconds later.
    Invoke("ShowPopup", 1.5f);
  }
  
  void ShowPopup()
  {
    Speaker.instance.Play(SoundTags.RareItemOpen);
    gameObject.SetActive(true);
  }

  void OnCloseButtonClicked()
  {
    Speaker.instance.Play(SoundTags.Close);
    if (gameObject.activeSelf)
    {
      gameObject.SetActive(false);
    }

    Scoreboard.instance.SendResult();
  }

  void OnPurchaseButtonClicked()
  {
    if (Bootstrap.Exists() || GameObject.Find("/Lobby"))
    {
      // With the default price of 5 and 4 rubies, the need-more-rubies dialog opens and nothing is
      // bought.
      if (_price > LpLobbyControl.instance.rubies)
      {
        CaramelBehaviour.ShowOkayDialog(StringValues.NeedMoreRubies, LpLobbyControl.instance.OnRubyPlusInGame, null);
        return;
      }

      LpLobbyControl.instance.BonusChance();
    }
    else
    {
      StageControl.instance._stage.BonusChance();
      gameObject.SetActive(false);
    }
  }
};
