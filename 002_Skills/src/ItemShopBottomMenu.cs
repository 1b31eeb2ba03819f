/*
 * Turns event bit flags into badge visibility for the pet (minimon) and daily spin shop buttons.
 * Pet flags are read as two groups of mutually exclusive badges in which the higher bit wins. Spin
 * flags are independent, so both spin badges can show at once.
 */
using UnityEngine;

public class ItemShopBottomMenu : MonoBehaviour 
{
	public GameObject	_minimon_limited;
	public GameObject	_minimon_sale;
	public GameObject	_minimon_new;
	public GameObject	_minimon_double;
	public GameObject	_minimon_event;

	public GameObject	_spin_sale;
	public GameObject	_spin_double;

/// <summary>
/// Bit 2 (sale) outranks bit 1 (new); e.g. 19 = 16+2+1 shows sale and hides new.
/// </summary>
public void SetPetEvent(sbyte petEvent)
{
	if( (petEvent & 2) != 0 )
	{
		_minimon_sale.SetActive( true );
		_minimon_new.SetActive( false );
	}
	else if( (petEvent & 1) != 0 )
	{
		_minimon_sale.SetActive( false );
		_minimon_new.SetActive( true );
	}
	else
	{
		_minimon_sale.SetActive( false );
		_minimon_new.SetActive( false );
	}


	// At most one of these shows: 16 (double) beats 8 (event), which beats 4 (limited); with 19,
	// double shows.
	if( (petEvent & 16) != 0 )
	{
		_minimon_double.SetActive( true );
		_minimon_event.SetActive( false );
		_minimon_limited.SetActive( false );
	}
	else if( (petEvent & 8) != 0 )
	{
		_minimon_double.SetActive( false );
		_minimon_event.SetActive( true );
		_minimon_limited.SetActive( false );
	}
	else if( (petEvent & 4) != 0 )
	{
		_minimon_double.SetActive( false );
		_minimon_event.SetActive( false );
		_minimon_limited.SetActive( true );
	}
	else
	{
		_minimon_double.SetActive( false );
		_minimon_event.SetActive( false );
		_minimon_limited.SetActive( false );
	}
}


public void SetDailySpinEvent(sbyte dailySpinEvent)
	{
		// Both hidden first, then bit 1 shows sale and bit 2 shows double; 3 shows both.
		_spin_sale.SetActive( false );
		_spin_double.SetActive( false );

		if( (dailySpinEvent & 1) != 0 )
			_spin_sale.SetActive( true );

		if( (dailySpinEvent & 2) != 0 )
			_spin_double.SetActive( true );
	}


}
