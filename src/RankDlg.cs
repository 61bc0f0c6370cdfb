/*
 * Ranking screen. On the first Show it repositions the item container and wraps each linked item
 * in a RankItem. On every Show it fills rows from LocalDB.rankList in order and hides rows past
 * the end of that list. RankItem caches three labels per row and exposes rank, name and score as
 * properties that skip writes when the value is unchanged.
 */
using UnityEngine;
using IceEngine.Interfaces;
using IceEngine.Patterns;
using System.Collections.Generic;

public class RankDlg : BaseUI {

	readonly List<RankItem> items = new List<RankItem>();
	
	public override void Show ()
	{
		Transform t = transform;
		// Rows are built once, so the row count is fixed and ranking entries beyond it are never
		// shown.
		if( items.Count <= 0)
		{		
			var itemLayer = t.FindChild("DragPanel/ItemLayer").GetComponent<IceItemContainer>();
			itemLayer.Reposition();
			for(IceMoveItem item = itemLayer.MoveItem.First; item != null ; item = item.Next)
			{
				items.Add( new RankItem(item.Trans) );
			}
		 
		}
		
		base.Show();
		
		var ranks = LocalDB.rankList;
		
		int i = 0 ; 
		foreach(RankItem item in items)
		{
			
			if( i < ranks.Count){
				// Rank is 1-based: the first list entry shows 1.
				item.idx = i + 1;
				item.name = ranks[i].name;
				item.score = ranks[i].score;
				item.active = true ;
			}else{
				item.active = false;
			}
				
			i ++;
		}
 
	}
	
	void OnClick()
	{
		IFacade f = Facade.Instance  ;
		f.SendNotification(UIMediator.PLAY_SOUND, Global.AU_MAIN.click);
		GameObject g = UICamera.lastHit.collider.gameObject ;
		if( g.name.Equals("backBtn")){
            f.SendNotification(UIMediator.SHOW_MAIN_MENU);
			Hide();
		}
	}
	
	protected override void _OnBackCommand ()
	{
		base._OnBackCommand () ;
		Facade.Instance.SendNotification(UIMediator.SHOW_MAIN_MENU);
	}

}

class RankItem{
	
	Transform m_trans;
	public RankItem(Transform item){
		m_trans = item ; 
		_idx = item.FindChild("idx").GetComponent<UILabel>();
		_score = item.FindChild("score").GetComponent<UILabel>();
        _nameField = item.FindChild("namefield").GetComponent<UILabel>();
		
		_idx.text = string.Empty ;
		_score.text = string.Empty;
        _nameField.text = string.Empty;
	}
	
	
	public void Show(){

	}
	
	public bool active{
		get{
			return m_trans.gameObject.active ; 
		}
		set{
			m_trans.gameObject.SetActiveRecursively( value );
		}
	}
	

	
	UILabel _idx;
    UILabel _nameField;
	UILabel _score;
	
	public int idx{
		// An empty label reads as 0. Any other non-numeric text makes int.Parse throw.
		get{ return int.Parse(_idx.text == string.Empty ? "0" : _idx.text) ; }
		set{ 
			// Comparing first avoids rewriting a label with the value it already shows.
			if( idx == value)return ;
			_idx.text = value.ToString();
		}
	}
	
	public int score{
		get{ return int.Parse(_score.text == string.Empty ? "0" : _score.text) ; }
		set{ 
			if( score == value)return ;
			_score.text = value.ToString() ; 
			
		
		}
	}
	
	public string name{
		get{ return _nameField.text ; }
		set{ 
			if( _nameField.text == value) return ; 
			_nameField.text = value ; 
			
		}
	}

}
