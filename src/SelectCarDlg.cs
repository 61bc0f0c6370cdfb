/*
 * Car selection screen. Each car is a child of carRoot, and the same index selects its price,
 * stats, badge and life icon. Unlock state is a bit mask in LocalDB.unlockCar where bit i set
 * means car i is owned. Show caches labels, hides every model and displays the saved selection.
 * Left and right step through cars with wraparound, while buy and play spend gold to unlock before
 * saving. updateCurCar alone swaps the visible model, updates labels and badges, and tweens the
 * stat bars.
 */
using UnityEngine;
using IceEngine.Interfaces;
using IceEngine.Patterns ;
using GameCommon;
using System.Collections.Generic;

public class SelectCarDlg : BaseUI
{

    public List<GameObject> lifes;
    public Transform carRoot;
    public GameObject lockMask;
    public Transform infoPanel;
    public UISprite speedBar;
    public UISprite accBar;
    public UISprite handleBar;
    public UILabel carName;
    public GameObject rankSImg;
    public GameObject rankAImg;
    public GameObject rankBImg;
    static SelectCarDlg _instance;

    /// <summary>
    /// Found in the scene on first access and cached. It stays null if no such component exists.
    /// </summary>
    public static SelectCarDlg Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType(typeof(SelectCarDlg)) as SelectCarDlg;
            }
            return _instance;
        }
    }


    void Awake()
    {
        // Falls back to the scene object named ShowCars when no root is assigned.
        if (carRoot == null)
        {

            carRoot = GameObject.Find("ShowCars").transform;
        }
    }


    UILabel price;
    UILabel gold;
    GameObject buy;
    /// <summary>
    /// Index of the visible car. It starts at 0, so the first updateCurCar hides child 0 before
    /// showing the chosen car.
    /// </summary>
    int curCarIdx;

    public void RefreshGold()
    {
        gold.text = LocalDB.gold.ToString();
    }

    void OnClick()
    {
        IFacade f = Facade.Instance;
        f.SendNotification(UIMediator.PLAY_SOUND, Global.AU_MAIN.click);
        GameObject g = UICamera.lastHit.collider.gameObject;
        switch (g.name)
        {
            case "backBtn":
                OnBackCommand();
                break;
            case "buyBtn":
                // Buying deducts the price and sets the car's bit, so car 2 ORs in 4. The byte
                // cast keeps only bits 0 to 7.
                if (LocalDB.gold < Global.CAR_PRICE[curCarIdx])
                {
                    Facade.Instance.SendNotification(UIMediator.NOT_ENOUGH_GOLD, gameObject);
                }
                else
                {
                    LocalDB.gold -= Global.CAR_PRICE[curCarIdx];
                    LocalDB.unlockCar |= (byte)(1 << curCarIdx);
                    gold.text = LocalDB.gold.ToString();
                    updateCurCar(curCarIdx);
                    LocalDB.selectCar = curCarIdx;
                    LocalDB.save();
                }
                break;
            case "playBtn":
                // Play on a locked car buys it first if gold allows. Without enough gold it shows
                // the warning and returns before the selection is saved.
                if (isCarLocked(curCarIdx))
                {
                    if (LocalDB.gold < Global.CAR_PRICE[curCarIdx])
                    {
                        Facade.Instance.SendNotification(UIMediator.NOT_ENOUGH_GOLD, gameObject);
                        return;
                    }
                    else
                    {
                        LocalDB.gold -= Global.CAR_PRICE[curCarIdx];
                        LocalDB.unlockCar |= (byte)(1 << curCarIdx);
                        gold.text = LocalDB.gold.ToString();
                        updateCurCar(curCarIdx);
                    }
                }

                LocalDB.selectCar = curCarIdx;
                LocalDB.save();

                    // Play ends by showing the life ad popup. The race is started by startRacing,
                    // which the mediator calls on START_GAME_AFTER_CHOOSE_CAR.
                    Facade.Instance.SendNotification(UIMediator.SHOW_LIFE_AD);
                break;

            case "LeftBtn":
                updateCurCar(curCarIdx - 1);
                break;

            case "RightBtn":
                updateCurCar(curCarIdx + 1);
                break;

            case "Box":
                 RiseSdk.Instance.ShowAd("custom");
                 break;

            case "FreeBtn":
                  Global.getFreeCoin(delegate(int gold)
                  {
                       LocalDB.gold += 1000;
                       LocalDB.save();
                       RefreshGold();
                  });

                break;
        }
    }

    public void startRacing()
    {
        RiseSdk.Instance.CloseBanner();
        Facade.Instance.SendNotification(UIMediator.CHANGE_SCENE, "Game");
    }

	protected override void _OnBackCommand ()
	{
		base._OnBackCommand () ;
		Facade.Instance.SendNotification(UIMediator.SHOW_MAIN_MENU);
		
	}
	
    public override void Hide()
    {

        carRoot.gameObject.SetActive(false);
        base.Hide();
    }
	
	public override void Show()
    {
        // price marks the first Show, so the labels and buy button are looked up only once.
        if (price == null)
        {
            price = infoPanel.FindChild("price").GetComponent<UILabel>();
            price.text = "$2000";
            Transform t = transform;
            gold = t.FindChild("gold").GetComponent<UILabel>();
            gold.text = "0";
            buy = t.FindChild("buyBtn").gameObject;
        }

        base.Show();
		
        carRoot.gameObject.SetActive(true);
        // Every model is hidden so that only the one updateCurCar activates is visible.
        for (int i = carRoot.childCount - 1; i >= 0; i--)
        {
            carRoot.GetChild(i).gameObject.SetActive(false);
        }

        gold.text = LocalDB.gold.ToString();
		updateCurCar(LocalDB.selectCar);
        RiseSdk.Instance.CloseBanner();
	}

    public bool isCarLocked(int idx)
    {
        // Car i is locked when bit i is clear. With mask 5, cars 0 and 2 are unlocked and car 1 is
        // locked.
        return ((1 << idx) & LocalDB.unlockCar) == 0;
    }

    void updateCurCar(int idx)
    {
        if (curCarIdx >= 0)
        {
            carRoot.GetChild(curCarIdx).gameObject.SetActive(false);
        }

        // Out-of-range indexes wrap: -1 becomes the last car, and childCount becomes 0.
        if (idx < 0)
        {
            idx = carRoot.childCount - 1;
        }
        else if (idx >= carRoot.childCount)
        {
            idx = 0;
        }

        carRoot.GetChild(idx).gameObject.SetActive(true);

        curCarIdx = idx;

        carName.text = Global.instance.myCars[idx].name;

        // Badges by index: car 3 shows S, car 2 shows A, cars 0 and 1 show B, and any other index
        // shows none.
        rankSImg.SetActive(idx == 3);
        rankAImg.SetActive(idx == 2);
        rankBImg.SetActive(idx == 0 || idx == 1);

        price.text = "$" + Global.CAR_PRICE[curCarIdx];
        int i = 0;
        // Only the life icon at the current index stays active.
        foreach (GameObject g in lifes)
        {
            g.SetActive(i++ == curCarIdx);
        }

        bool isLocked = isCarLocked(curCarIdx);
        lockMask.SetActive(isLocked);
        buy.SetActive(isLocked);

        // Browsing onto an owned car selects it without saving. Buy and play are the paths that
        // call LocalDB.save.
        if (!isLocked)
        {
            LocalDB.selectCar = curCarIdx;
        }
        // Earlier bar tweens are killed so fast browsing doesn't leave several tweens driving one
        // bar.
        Go.killAllTweensWithTarget(speedBar);
        Go.killAllTweensWithTarget(accBar);
        Go.killAllTweensWithTarget(handleBar);

        // Each bar fills to a fraction of a fixed maximum: top speed over 400, acceleration's z
        // over 30, and handling over 5.
        Go.to(speedBar, 0.3f, new GoTweenConfig().floatProp("fillAmount",  Global.MAX_CAR_SPEED[idx] / 400));
        Go.to(accBar, 0.3f, new GoTweenConfig().floatProp("fillAmount", Global.CAR_ACCS[idx].z / 30));
        Go.to(handleBar, 0.3f, new GoTweenConfig().floatProp("fillAmount", Global.CAR_HANDLE[idx] / 5));
    }  
   



}
