/*
 * Singleton holding purchase-screen state: heroes to buy keyed by character number, a quantity
 * defaulting to 1, a payment-kind flag and a store-open flag. Each construction overwrites the
 * static instance, so instance is null until the first one and afterwards points at the latest.
 */
using UnityEngine;
using System.Collections.Generic;

public class BuyHero_Info
{
	static private BuyHero_Info _instance;

	//     추가 상점 변경 작업 
	//     구입할 수 량 
	private int buyCount = 1;
	//일반 화폐로 구입인지, 게임머니로 구입인지 
	private bool isBuyGold = new bool();

	private Dictionary<long, HeroInfo> m_BuyHeroList = new Dictionary<long, HeroInfo>();

	private bool isStoreOpen = new bool ();

	//     ===============================================

	#region singleton
	public BuyHero_Info()
	{
		BuyHero_Info._instance = this;
	}

	public static BuyHero_Info instance
	{
		get
		{
			return _instance;
		}
	}
	#endregion
	//1. 기본 정보 구현 
	//     구매영웅 리스트 
	public Dictionary<long, HeroInfo> BuyHeroList
	{
		get
		{
			return m_BuyHeroList;
		}
	}

	public int BuyCount
	{
		get{ return buyCount;}
		set{ buyCount = value;}
	}
	public bool IsBuyGold
	{
		get{ return isBuyGold;}
		set{ isBuyGold = value;}
	}

	public bool IsStoreOpen
	{
		get{ return isStoreOpen ;}
		set{isStoreOpen = value ;}
	}

	/// <summary>
	/// Reset and Initialize restore exactly the same defaults.
	/// </summary>
	public void Reset()
	{
		m_BuyHeroList.Clear ();
		buyCount = 1 ;
		isBuyGold = false ;
		isStoreOpen = false ;
	}

	public void Initialize()
	{
		//리스트 비움, 
		m_BuyHeroList.Clear();
		buyCount = 1 ;
		isBuyGold = false ;
		isStoreOpen = false ;
	}

	//영웅 추가
	public void InsertBuyHeroList(long i_char_no, HeroInfo i_heroInfo)
	{
		// An existing key is removed and re-added with the new HeroInfo, so each character number
		// maps to at most one entry and the latest insert wins.
		if(m_BuyHeroList.ContainsKey(i_char_no))
		{
			//이미 있다면 교체
			m_BuyHeroList.Remove(i_char_no);
			m_BuyHeroList.Add(i_char_no , i_heroInfo );
		}
		else
		{
			m_BuyHeroList.Add(i_char_no , i_heroInfo );
		}
	}

		//영웅 하나 지우기
	public void RemoveBuyHeroList( long i_char_no)
	{
		//만약 가지고 있다면 
		if(m_BuyHeroList.ContainsKey(i_char_no))
		{
			// Removing a number that is not present does nothing.
			m_BuyHeroList.Remove(i_char_no);
		}
	}
}
