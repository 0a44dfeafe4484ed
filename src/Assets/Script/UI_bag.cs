/*
 * Shows the owned items in a 3x3 grid with two pages. OnEnable gathers the indices of _save_items
 * entries equal to 1 into _list and fills the first nine icons from "UI/itemsIcon/<index>". _3x3
 * selects a cell: it plays a sound, highlights the cell's background and shows the item's detail
 * text. _rightPage and _leftPage switch between items 0–8 and 9–17. Update maps X to close, Z to
 * use and the axes to selection moves, each move throttled by _canHandle, which _v_canHandle sets
 * back 0.2 s later. _useItems checks the chosen item against GameManager and then closes the bag.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;
using UnityEngine.UI;


public class UI_bag : MonoBehaviour
{
	public GameObject _icon;
	public GameObject _iconBG;
	public GameObject _itemsDetail;
	GameObject _confirm;
	GameObject _sound1;

	/// <summary>
	/// Owned item indices in ascending order; an item's position in this list is page*9 + cell.
	/// </summary>
	public List<int> _list = new List<int>();
	
	/// <summary>
	/// Stays 0 or 1, because _rightPage advances only from page 0.
	/// </summary>
	public int _nowPage = 0;

	/// <summary>
	/// Selected cell 0–8 on the current page, or -1 for none.
	/// </summary>
	public int _3x3choose = -1;
	/// <summary>
	/// Index of the chosen item in _save_items, or -1 for none.
	/// </summary>
	public int _itemChoose = -1;

	public int _itemNum = 0;
	public int[] _allItems = new int[50];

	/// <summary>
	/// While false, axis moves and _useItems are ignored; X and Z are still read.
	/// </summary>
	bool _canHandle = false;

    void Start()
    {
		_confirm = transform.Find("confirm").gameObject;
		_sound1 = transform.Find("sound1").gameObject;
    }

    /// <summary>
    /// The grid is rebuilt from scratch on every open, which clears the selection and returns to
    /// page 0.
    /// </summary>
    void OnEnable()
    {
		GameManager._gameManager.GetComponent<GameManager>()._bagOpen = true;
		foreach(Transform ii in _iconBG.transform)
		{
			ii.gameObject.SetActive(false);
		}
        _itemsDetail.SetActive(false);
		_itemChoose = -1;

		_3x3choose = -1;
		_nowPage = 0;

		_list.Clear();
		if(GameManager._gameManager!=null)
		{
			for(int ii=0;ii<GameManager._gameManager.GetComponent<GameManager>()._save_items.Length;ii++)
			{
				if(GameManager._gameManager.GetComponent<GameManager>()._save_items[ii]==1)
				{
					_list.Add(ii);
				}
			}
		}

		foreach(Transform ii in _icon.transform)
		{
			ii.gameObject.SetActive(false);
			// Every icon first gets the "none" sprite, so a hidden cell does not keep an earlier
			// item.
			ii.gameObject.GetComponent<Image>().sprite = Instantiate(Resources.Load<Sprite>("UI/itemsIcon/none"));
		}

		int _3x3Num = 0;

		// The first page holds at most nine items: with 12 owned items, cells 0–8 fill and the
		// other three wait for _rightPage.
		if(_list.Count > 9)
		{
			_3x3Num = 9;
		}
		else
		{
			_3x3Num = _list.Count;
		}
		if(_list.Count > 0)
		{
			for(int ii=0;ii<_3x3Num;ii++)
			{
				_icon.transform.GetChild(ii).gameObject.SetActive(true);
				_icon.transform.GetChild(ii).GetComponent<Image>().sprite = Instantiate(Resources.Load<Sprite>("UI/itemsIcon/"+_list[ii]));
			}
		}

		// After 0.1 s, _start stops the player: the animator int goes to 0, velocity to zero, and
		// the nav destination to the player's own position.
		Invoke("_start",0.1f);

		_canHandle = false;
		// Input and item use are ignored for the first 0.2 s after opening.
		Invoke("_v_canHandle",0.2f);
    }

	void _start()
	{
		GameManager._playerAnimator.SetInteger("int",0);
		GameManager._player.GetComponent<Rigidbody2D>().velocity = new Vector2(0f,0f);
		GameManager._player.GetComponent<PolyNavAgent>().SetDestination(GameManager._player.transform.position);
	}

	public void _rightPage()
	{
		
		if(_nowPage==0)
		{
			if(_list.Count > 9)
			{
				_nowPage += 1;
				foreach(Transform ii in _iconBG.transform)
				{
					ii.gameObject.SetActive(false);
				}
				foreach(Transform ii in _icon.transform)
				{
					ii.gameObject.SetActive(false);
				}
				// Runs after _nowPage becomes 1, so cell 0 selects _list[9].
				_3x3(0);

				for(int ii=0;ii<9;ii++)
				{
					// Shows only the items that remain: with 12 items, cells 0–2 show
					// _list[9..11].
					if(ii<_list.Count-_nowPage*9)
					{
						_icon.transform.GetChild(ii).gameObject.SetActive(true);
						_icon.transform.GetChild(ii).GetComponent<Image>().sprite = Instantiate(Resources.Load<Sprite>("UI/itemsIcon/"+_list[ii+9]));
					}
				}
			}
		}
	}
	public void _leftPage()
	{
		if(_nowPage==1)
		{
			_nowPage -= 1;
			
			foreach(Transform ii in _iconBG.transform)
			{
				ii.gameObject.SetActive(false);
			}
			foreach(Transform ii in _icon.transform)
			{
				ii.gameObject.SetActive(false);
			}

			// Keeps the row when returning: a left-column cell (0, 3, 6) on page 1 becomes the
			// right-column cell (2, 5, 8) on page 0.
			if(_3x3choose == 0)
			{
				_3x3(2);
			}
			else if(_3x3choose == 3)
			{
				_3x3(5);
			}
			else if(_3x3choose == 6)
			{
				_3x3(8);
			}
			
			// Page 1 exists only when there are more than nine items, so page 0 is always full
			// here.
			for(int ii=0;ii<9;ii++)
			{
				_icon.transform.GetChild(ii).gameObject.SetActive(true);
				_icon.transform.GetChild(ii).GetComponent<Image>().sprite = Instantiate(Resources.Load<Sprite>("UI/itemsIcon/"+_list[ii]));
			}
		}
	}

    public void _3x3(int _3x3Num)
    {
		// Cells past the owned items are ignored: with 12 items on page 1, cells 3–8 do nothing.
		if(_3x3Num + _nowPage*9 < _list.Count)
		{
			_sound1.GetComponent<AudioSource>().Play();
			_itemChoose = _list[_3x3Num + _nowPage*9];
			_3x3choose = _3x3Num;
			
			foreach(Transform ii in _iconBG.transform)
			{
				ii.gameObject.SetActive(false);
			}
			_iconBG.transform.GetChild(_3x3Num).gameObject.SetActive(true);
			_itemsDetail.SetActive(true);
			string _s = GameManager._save_itemsDetail[GameManager._gameManager.GetComponent<GameManager>()._language][_itemChoose];
			_itemsDetail.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = _s;
		}
    }

	public void _useItems()
	{
		if(_canHandle)
		{
			// Use succeeds only when the chosen item equals _useItemsNum and a tip object has been
			// clicked, which tips_button records in _chooseTips. Otherwise one of system entries
			// 0–3 is shown, because Random.Range with int arguments excludes its maximum.
			if(_itemChoose == GameManager._gameManager.GetComponent<GameManager>()._useItemsNum && GameManager._gameManager.GetComponent<GameManager>()._chooseTips != null)
			{
				GameManager._gameManager.GetComponent<GameManager>()._useItemsShowObject.SetActive(true);
				GameManager._gameManager.GetComponent<GameManager>()._chooseTips.SetActive(false);
				GameManager._UI_sound.transform.Find("success").GetComponent<AudioSource>().Play();
			}
			else
			{
				GameManager._UI_popupMessage.SetActive(false);
				GameManager._UI_popupMessage.SetActive(true);
				string _language = GameManager._gameManager.GetComponent<GameManager>()._language.ToString();
				string _s = GameManager._Text["system"+_language][Random.Range(0,4)];
				GameManager._UI_popupMessage.transform.Find("Text").GetComponent<Text>().text = _s;
				GameManager._UI_popupMessage.transform.GetChild(0).GetComponent<RectTransform>().sizeDelta = new Vector2(_s.Length*40,67);
			}
			// The bag closes whether the use succeeded or failed.
			this.gameObject.SetActive(false);
		}
	}

    void OnDisable()
    {
		GameManager._gameManager.GetComponent<GameManager>()._bagOpen = false;
    }

	void _v_canHandle()
	{ _canHandle = true; }

    void Update()
    {
        if(Input.GetKeyDown(KeyCode.X))
		{
			this.gameObject.SetActive(false);
		}

		if(Input.GetKeyDown(KeyCode.Z))
		{
			if(_confirm.activeInHierarchy)
			{
				_useItems();
			}
		}

		if(_canHandle)
		{
			// With control type 1 and no selection, cell 0 is selected automatically; _3x3 ignores
			// it when the bag is empty.
			if(GameManager._gameManager.GetComponent<GameManager>()._controlType == 1)
			{
				if(_3x3choose == -1)
				{
					_3x3(_3x3choose+1);
				}
			}

			if(Input.GetAxis("Horizontal")>0.5f)
			{
				if(_list.Count > 0)
				{
				_canHandle = false;
				Invoke("_v_canHandle",0.2f);
				
				// From the right column (2, 5, 8) this tries the next page; from any other cell it
				// moves one cell right.
				if(_3x3choose == 2 || _3x3choose == 5 || _3x3choose == 8)
				{
					_rightPage();
				}
				else
				{
					_3x3(_3x3choose+1);
				}
				}
			}
			else if(Input.GetAxis("Horizontal")<-0.5f)
			{
				_canHandle = false;
				Invoke("_v_canHandle",0.2f);
				
				// From the left column, or with no selection, this tries the previous page.
				if(_3x3choose==-1 || _3x3choose == 0 || _3x3choose == 3 || _3x3choose == 6)
				{
					_leftPage();
				}
				else
				{
					_3x3(_3x3choose-1);
				}
			}

			if(Input.GetAxis("Vertical")<-0.5f)
			{
				_canHandle = false;
				Invoke("_v_canHandle",0.2f);
				// Down works only from the top two rows. From the right column it falls back left
				// when the cell below is empty: with 4 items, cell 2 finds 5 and 4 empty and
				// selects 3. The middle column falls back only by +2, and the left column moves
				// only when the cell directly below exists.
				if(_3x3choose > -1 && _3x3choose < 6)
				{
					if(_3x3choose == 2 || _3x3choose == 5)
					{
						if(_3x3choose+3 + _nowPage*9 < _list.Count)
						{
							_3x3(_3x3choose+3);
							return;
						}
						else
						{
							if(_3x3choose+2 + _nowPage*9 < _list.Count)
							{
								_3x3(_3x3choose+2);
								return;
							}
							else
							{
								if(_3x3choose+1 + _nowPage*9 < _list.Count)
								{
									_3x3(_3x3choose+1);
									return;
								}
							}
						}
					}

					if(_3x3choose==1 || _3x3choose==4)
					{
						if(_3x3choose+3 + _nowPage*9 < _list.Count)
						{
							_3x3(_3x3choose+3);
							return;
						}
						else
						{
							if(_3x3choose+2 + _nowPage*9 < _list.Count)
							{
								_3x3(_3x3choose+2);
								return;
							}
						}	
					}

					if(_3x3choose==0 || _3x3choose==3)
					{
						if(_3x3choose+3 + _nowPage*9 < _list.Count)
						{
							_3x3(_3x3choose+3);
							return;
						}
					}
				}
			}
			else if(Input.GetAxis("Vertical")>0.5f)
			{
				_canHandle = false;
				Invoke("_v_canHandle",0.2f);
				// Up needs no bounds check, because items fill the cells in order and the cell
				// above a filled cell is always filled.
				if(_3x3choose>2)
				{
					_3x3(_3x3choose-3);
				}
			}
		}
    }
}
