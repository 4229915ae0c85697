/*
 * Drives a two-page shop screen, one page for guns and one for arm skins, each a horizontal strip
 * of six items that the left and right arrows slide one step at a time. An arrow click sets a
 * target position and a move flag, marks the matching dot in Points through UpdateItemPoint, and
 * locks both arrows. Update then steps the strip toward the target each frame; on arrival it
 * unlocks the arrows and calls UpdateItemMsg, which fills in the name, price and stats and picks
 * which of the buy, use and in-use buttons shows. Every shared handler tells the page apart by
 * whether gunS is active in the hierarchy, while gold, ownership and the chosen items live in
 * MyData and are written to PlayerPrefs on a purchase or a selection.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

/// <summary>
/// 商店系统
/// </summary>
public class Shop : MonoBehaviour
{
    /// <summary>
    /// Shown and hidden together with gunS; only gunS's active state is ever read to tell which
    /// page is open.
    /// </summary>
    public GameObject weapoS;
    /// <summary>
    /// The gun strip; its world x is moved in whole steps of 1, so x runs 0, -1 … -5 and -x is the
    /// gun index. While it is active in the hierarchy, every arrow, buy and use handler acts on
    /// guns.
    /// </summary>
    public GameObject gunS;
    /// <summary>
    /// The skin strip, moved along local x in steps of 1320 units, one step per skin.
    /// </summary>
    public GameObject skinItemS;
    /// <summary>
    /// Skin page root, activated by OnSkinButton and deactivated by OnWeapoButton.
    /// </summary>
    public GameObject SkinS;
    
    //滚动条
    public Transform Points;

    //移动标记
    private bool isGunSMoveRight;
    /// <summary>
    /// An arrow click sets one of these flags and the matching move method clears it once the strip
    /// reaches its target; Update polls all four every frame.
    /// </summary>
    private bool isGunSMoveLeft;
    private bool isSkinMoveRight;
    private bool isSkinMoveLeft;

    /// <summary>
    /// Target world position of gunS; it starts at the scene position and after each click is the
    /// current position shifted by 1 in x. Its negated x is the gun index used by UpdateItemPoint
    /// and UpdateItemMsg, e.g. x = -3 selects gun 3.
    /// </summary>
    private Vector3 gunsEndPos;//武器位置
    /// <summary>
    /// Target local position of skinItemS; the skin index is tracked separately in skinPointIndex
    /// rather than derived from this value.
    /// </summary>
    private Vector3 skinsEndPos;//武器皮肤

    //显示当前金钱数
    public Text goldCountText;

    //切换按钮
    public Button rightButton, leftButton;

    //商店页面Msg
    public Text goldCount, itemName, price;//现有金额、名称、价格
    /// <summary>
    /// UpdateItemMsg leaves only one of these three active for the shown item; OnBuyButton and
    /// OnSetUsingUnderWay swap them directly after acting.
    /// </summary>
    public Transform buyButton, usingButton, usingUnderwayButton;//购买、使用、使用中按钮

    //武器属性
    public Text firepower,//火力
        zoom,   //缩放
        stability;//稳定

    //皮肤属性
    public Text handStability;//稳定


    //索引
    private int skinPointIndex;//滚动条索引
    /// <summary>
    /// Index of the item whose details UpdateItemMsg last filled in. OnBuyButton and
    /// OnSetUsingUnderWay act on it, so until a slide finishes they still refer to the previous
    /// item.
    /// </summary>
    private int currentItemIndex;//标记当前Index

    #region Unity API

    /// <summary>
    /// Takes the strips' starting positions as their targets so no move fires before a click, shows
    /// the saved gold, opens on the gun page and fills in its details.
    /// </summary>
    void Start()
    {
        gunsEndPos = gunS.transform.position;
        skinsEndPos = skinItemS.transform.localPosition;
        goldCountText.text = MyData.playergoldCount.ToString();
        // x = 0 is the first gun, so there is nothing to its left.
        if (gunsEndPos.x == 0)
        {
            leftButton.gameObject.SetActive(false);
        }

        if (skinPointIndex == 0)
        {
            leftButton.gameObject.SetActive(false);
        }
        // Both must be active before UpdateItemMsg, which reads gunS.activeInHierarchy to pick the
        // gun branch.
        weapoS.SetActive(true);
        gunS.SetActive(true);
        UpdateItemMsg();
    }

    
    /// <summary>
    /// Runs each time the shop object is enabled, so the shown total follows MyData.playergoldCount
    /// whenever the shop is reopened, not only on the first Start.
    /// </summary>
    void OnEnable()
    {
        goldCountText.text = MyData.playergoldCount.ToString();
    }


    /// <summary>
    /// Each call moves whichever strip has its flag set; the other methods return at once.
    /// </summary>
    private void Update()
    {

        GunSLeftMove();
        GunSRightMove();
        HandRightMove();
        HandLeftMove();
    }

    #endregion


    #region 切换页面

    /// <summary>
    /// 切换武器界面
    /// </summary>
    public void OnWeapoButton()
    {
        // Opens the gun page. gunsEndPos is kept, so the page reopens on the gun shown before.
        // Activation must come before the two refresh calls because both branch on
        // gunS.activeInHierarchy.
        if (SkinS.activeInHierarchy)
            SkinS.SetActive(false);
        weapoS.SetActive(true);
        gunS.SetActive(true);
        UpdateItemPoint();
        UpdateItemMsg();
    }


    /// <summary>
    /// 武器皮肤界面
    /// </summary>
    public void OnSkinButton()
    {
        // Opens the skin page; the UpdateItemPoint call below then sets dots and arrows from
        // skinPointIndex, so both follow the skin strip's own position.
        if (skinPointIndex == 0)
        {
            leftButton.gameObject.SetActive(false);
        }
        weapoS.SetActive(false);
        gunS.SetActive(false);
        SkinS.SetActive(true);
        UpdateItemPoint();
        UpdateItemMsg();
    }

    #endregion

    #region 切换武器位置
    /// <summary>
    /// 右
    /// </summary>
    public void OnRightButton()
    {
        // Both arrows stay non-interactable until the move method reaches the target. A second
        // click mid-slide would compute its target from a partial position, giving a non-whole x
        // that matches no index.
        rightButton.interactable = false;
        leftButton.interactable = false;
        if (gunS.activeInHierarchy)
        {
            // One step right moves the strip 1 unit toward negative x: from x = -2 the target
            // becomes -3, which is gun 3.
            gunsEndPos = new Vector3(gunS.transform.position.x - 1f, gunS.transform.position.y, gunS.transform.position.z);
            if (gunsEndPos.x == -5)
            {
                // A target of -5 is gun 5, the last one.
                rightButton.gameObject.SetActive(false);
            }
            else if (gunsEndPos.x < 0)
            {
                // Any target left of 0 has an item to its left.
                leftButton.gameObject.SetActive(true);
            }
            // UpdateItemPoint runs now, so the dot moves at click time while the details wait for
            // arrival.
            isGunSMoveRight = true;
            UpdateItemPoint();
        }
        else
        {
            // The skin strip shifts 1320 local units left per step, and skinPointIndex advances
            // with it, e.g. index 2 becomes 3 as x falls by 1320.
            skinsEndPos = new Vector3(skinItemS.transform.localPosition.x - 1320, skinItemS.transform.localPosition.y, skinItemS.transform.localPosition.z);
            skinPointIndex++;
            // Index 5 is the last skin.
            if (skinPointIndex == 5)
            {
                rightButton.gameObject.SetActive(false);
            }
            else if (skinPointIndex >= 1)
            {
                // Any index above 0 has a skin to its left.
                leftButton.gameObject.SetActive(true);
            }
            isSkinMoveRight = true;
            UpdateItemPoint();
        }
    }

    /// <summary>
    /// 左
    /// </summary>
    public void OnLeftButton()
    {
        // Mirrors OnRightButton: the strip moves 1 unit (1320 for skins) toward positive x and the
        // index falls by one, with the same arrow lock until arrival.
        leftButton.interactable = false;
        rightButton.interactable = false;
        if (gunS.activeInHierarchy)
        {
            // From x = -3 the target becomes -2, which is gun 2; reaching 0 means the first gun.
            gunsEndPos = new Vector3(gunS.transform.position.x + 1f, gunS.transform.position.y, gunS.transform.position.z);
            // Leaving -5 for -4 means there is again an item to the right.
            if (gunsEndPos.x == -4)
            {
                rightButton.gameObject.SetActive(true);
            }
            else if (gunsEndPos.x == 0)
            {
                leftButton.gameObject.SetActive(false);
            }
            isGunSMoveLeft = true;
            UpdateItemPoint();
        }
        else
        {
            skinsEndPos = new Vector3(skinItemS.transform.localPosition.x + 1320, skinItemS.transform.localPosition.y, skinItemS.transform.localPosition.z);
            // Kept in step with the 1320-unit shift, so skinPointIndex names the skin at the
            // target.
            skinPointIndex--;
            if (skinPointIndex == 0)
            {
                leftButton.gameObject.SetActive(false);
            }
            else if (skinPointIndex < 5)
            {
                rightButton.gameObject.SetActive(true);
            }
            isSkinMoveLeft = true;
            UpdateItemPoint();
        }
    }


    /// <summary>
    /// 武器位置右移动
    /// </summary>
    private void GunSRightMove()
    {
        // Vector3.MoveTowards returns the target exactly once it is within 0.08, so the equality
        // check ends the move; a 1-unit step takes 13 Update calls (12.5 rounded up).
        if (isGunSMoveRight)
        {
            gunS.transform.position = Vector3.MoveTowards(gunS.transform.position, gunsEndPos, 0.08f);
            if (gunS.transform.position == gunsEndPos)
            {
                // On arrival: clear the flag, unlock both arrows, then refresh the details so
                // currentItemIndex and the price text describe the new item.
                isGunSMoveRight = false;
                rightButton.interactable = true;
                leftButton.interactable = true;
                UpdateItemMsg();
            }
        }
    }

    /// <summary>
    /// 武器位置左移动
    /// </summary>
    private void GunSLeftMove()
    {
        // Steps the same way as GunSRightMove toward the target set by OnLeftButton; the two
        // differ only in the flag they read and clear.
        if (isGunSMoveLeft)
        {
            gunS.transform.position = Vector3.MoveTowards(gunS.transform.position, gunsEndPos, 0.08f);
            if (gunS.transform.position == gunsEndPos)
            {
                isGunSMoveLeft = false;
                rightButton.interactable = true;
                leftButton.interactable = true;
                UpdateItemMsg();
            }
        }
    }

    /// <summary>
    /// 皮肤右移动
    /// </summary>
    private void HandRightMove()
    {
        // Moves the skin strip in local space by up to 100 units per Update call, so one 1320-unit
        // step takes 14 calls (13.2 rounded up) and ends exactly on skinsEndPos.
        if (isSkinMoveRight)
        {
            skinItemS.transform.localPosition = Vector3.MoveTowards(skinItemS.transform.localPosition, skinsEndPos, 100);
            if (skinItemS.transform.localPosition == skinsEndPos)
            {
                isSkinMoveRight = false;
                rightButton.interactable = true;
                leftButton.interactable = true;
                UpdateItemMsg();
            }
        }
    }

    /// <summary>
    /// 皮肤左移动
    /// </summary>
    private void HandLeftMove()
    {
        // Same stepping as HandRightMove, for the target set by OnLeftButton.
        if (isSkinMoveLeft)
        {
            skinItemS.transform.localPosition = Vector3.MoveTowards(skinItemS.transform.localPosition, skinsEndPos, 100);
            if (skinItemS.transform.localPosition == skinsEndPos)
            {
                isSkinMoveLeft = false;
                rightButton.interactable = true;
                leftButton.interactable = true;
                UpdateItemMsg();
            }
        }
    }
    #endregion

    #region 滚动条

    /// <summary>
    /// 滚动条
    /// </summary>
    void UpdateItemPoint()
    {
        // Both arrows show, unless the item below is at an end of the page's strip.
        leftButton.gameObject.SetActive(true);
        // Turns on the Toggle of the Points child whose index equals the item at the current
        // target. End checks use the child count, so child 0 hides the left arrow and the last
        // child hides the right one; Toggles of the other children are not set here.
        rightButton.gameObject.SetActive(true);
        if (gunS.activeInHierarchy)
        {
            for (int i = 0; i < Points.transform.childCount; i++)
            {
                // Compares an int with a float: gunsEndPos.x = -4 matches i = 4, and a non-whole x
                // matches nothing.
                if (i == -gunsEndPos.x)
                {
                    // Every Points child reached here needs a Toggle component, or GetComponent
                    // returns null and setting isOn throws.
                    Points.GetChild(i).GetComponent<Toggle>().isOn = true;
                    if (i == 0)
                    {
                        leftButton.gameObject.SetActive(false);
                        rightButton.gameObject.SetActive(true);
                    }
                    else if (i == Points.transform.childCount - 1)
                    {
                        rightButton.gameObject.SetActive(false);
                        leftButton.gameObject.SetActive(true);
                    }
                }
            }
        }
        else
        {
            for (int i = 0; i < Points.transform.childCount; i++)
            {
                // The skin page uses its stored counter in place of a position.
                if (i == skinPointIndex)
                {
                    Points.GetChild(i).GetComponent<Toggle>().isOn = true;
                    if (i == 0)
                    {
                        leftButton.gameObject.SetActive(false);
                        rightButton.gameObject.SetActive(true);
                    }
                    else if (i == Points.transform.childCount - 1)
                    {
                        rightButton.gameObject.SetActive(false);
                        leftButton.gameObject.SetActive(true);
                    }
                }
            }
        }

    }


    #endregion

    #region 信息

    /// <summary>
    /// 状态 
    /// </summary>
    void UpdateItemMsg()
    {
        // Finds the Points index of the item at the current target (-gunsEndPos.x for guns,
        // skinPointIndex for skins), stores it in currentItemIndex and writes that item's fixed
        // name, price and stats from the switch. A '0' at that position of the ownership string
        // shows the use button and any other character shows the buy button; if the index equals
        // the saved selection, the in-use button replaces both. The loop bound is Points' child
        // count, so an item without a dot is never described.
        if (gunS.activeInHierarchy)
        {
            for (int i = 0; i < Points.transform.childCount; i++)
            {
                if (i == -gunsEndPos.x)
                {
                    currentItemIndex = i;
                    switch (i)
                    {
                        case 0:
                            itemName.text = "M24";
                            // OnBuyButton reads the price back with int.Parse, so every price here
                            // must be a plain integer string.
                            price.text = "0";
                            firepower.text = "200";
                            zoom.text = "5.2%";
                            stability.text = "5.5%";
                            // Reading weapoStr[i] needs the string to be longer than i; a '0'
                            // there marks the gun as owned.
                            if (MyData.weapoStr[i].Equals('0'))
                            {
                                buyButton.gameObject.SetActive(false);
                                usingButton.gameObject.SetActive(true);
                                usingUnderwayButton.gameObject.SetActive(false);
                            }
                            else
                            {
                                buyButton.gameObject.SetActive(true);
                                usingButton.gameObject.SetActive(false);
                                usingUnderwayButton.gameObject.SetActive(false);
                            }
                            // Checked last, so the selected gun shows as in use whatever the
                            // ownership branch chose.
                            if (i == MyData.selectWeaponIndex)
                            {
                                buyButton.gameObject.SetActive(false);
                                usingButton.gameObject.SetActive(false);
                                usingUnderwayButton.gameObject.SetActive(true);
                            }
                            break;
                        case 1:
                            itemName.text = "M16";
                            price.text = "1000";
                            firepower.text = "300";
                            zoom.text = "8.2%";
                            stability.text = "11.5%";
                            if (MyData.weapoStr[i].Equals('0'))
                            {
                                buyButton.gameObject.SetActive(false);
                                usingButton.gameObject.SetActive(true);
                                usingUnderwayButton.gameObject.SetActive(false);
                            }
                            else
                            {
                                buyButton.gameObject.SetActive(true);
                                usingButton.gameObject.SetActive(false);
                                usingUnderwayButton.gameObject.SetActive(false);
                            }
                            if (i == MyData.selectWeaponIndex)
                            {
                                buyButton.gameObject.SetActive(false);
                                usingButton.gameObject.SetActive(false);
                                usingUnderwayButton.gameObject.SetActive(true);
                            }
                            break;
                        case 2:
                            itemName.text = "SCAR-L";
                            price.text = "5000";
                            firepower.text = "450";
                            zoom.text = "15.2%";
                            stability.text = "9.5%";
                            if (MyData.weapoStr[i].Equals('0'))
                            {
                                buyButton.gameObject.SetActive(false);
                                usingButton.gameObject.SetActive(true);
                                usingUnderwayButton.gameObject.SetActive(false);
                            }
                            else
                            {
                                buyButton.gameObject.SetActive(true);
                                usingButton.gameObject.SetActive(false);
                                usingUnderwayButton.gameObject.SetActive(false);
                            }
                            if (i == MyData.selectWeaponIndex)
                            {
                                buyButton.gameObject.SetActive(false);
                                usingButton.gameObject.SetActive(false);
                                usingUnderwayButton.gameObject.SetActive(true);
                            }
                            break;
                        case 3:
                            itemName.text = "M762";
                            price.text = "10000";
                            firepower.text = "500";
                            zoom.text = "13.2%";
                            stability.text = "15.5%";
                            if (MyData.weapoStr[i].Equals('0'))
                            {
                                buyButton.gameObject.SetActive(false);
                                usingButton.gameObject.SetActive(true);
                                usingUnderwayButton.gameObject.SetActive(false);
                            }
                            else
                            {
                                buyButton.gameObject.SetActive(true);
                                usingButton.gameObject.SetActive(false);
                                usingUnderwayButton.gameObject.SetActive(false);
                            }
                            if (i == MyData.selectWeaponIndex)
                            {
                                buyButton.gameObject.SetActive(false);
                                usingButton.gameObject.SetActive(false);
                                usingUnderwayButton.gameObject.SetActive(true);
                            }
                            break;
                        case 4:
                            itemName.text = "MK14";
                            price.text = "20000";
                            firepower.text = "720";
                            zoom.text = "22.2%";
                            stability.text = "17.5%";
                            if (MyData.weapoStr[i].Equals('0'))
                            {
                                buyButton.gameObject.SetActive(false);
                                usingButton.gameObject.SetActive(true);
                                usingUnderwayButton.gameObject.SetActive(false);
                            }
                            else
                            {
                                buyButton.gameObject.SetActive(true);
                                usingButton.gameObject.SetActive(false);
                                usingUnderwayButton.gameObject.SetActive(false);
                            }
                            if (i == MyData.selectWeaponIndex)
                            {
                                buyButton.gameObject.SetActive(false);
                                usingButton.gameObject.SetActive(false);
                                usingUnderwayButton.gameObject.SetActive(true);
                            }
                            break;
                        case 5:
                            itemName.text = "WA2000";
                            price.text = "50000";
                            firepower.text = "990";
                            zoom.text = "31.2%";
                            stability.text = "22.5%";
                            if (MyData.weapoStr[i].Equals('0'))
                            {
                                buyButton.gameObject.SetActive(false);
                                usingButton.gameObject.SetActive(true);
                                usingUnderwayButton.gameObject.SetActive(false);
                            }
                            else
                            {
                                buyButton.gameObject.SetActive(true);
                                usingButton.gameObject.SetActive(false);
                                usingUnderwayButton.gameObject.SetActive(false);
                            }
                            if (i == MyData.selectWeaponIndex)
                            {
                                buyButton.gameObject.SetActive(false);
                                usingButton.gameObject.SetActive(false);
                                usingUnderwayButton.gameObject.SetActive(true);
                            }
                            break;
                    }
                }
            }
        }
        else
        {
            for (int i = 0; i < Points.transform.childCount; i++)
            {
                if (i == skinPointIndex)
                {
                    currentItemIndex = i;
                    switch (i)
                    {
                        case 0:
                            itemName.text = "标准臂";
                            // With price 0, buying this skin when its buy button shows takes no
                            // gold and only marks it owned.
                            price.text = "0";
                            handStability.text = "5%";
                            print(MyData.SkinStr);
                            // A '0' at this item's position in SkinStr means the skin is owned,
                            // the same rule as weapoStr.
                            if (MyData.SkinStr[i].Equals('0'))
                            {
                                buyButton.gameObject.SetActive(false);
                                usingButton.gameObject.SetActive(true);
                                usingUnderwayButton.gameObject.SetActive(false);
                            }
                            else
                            {
                                buyButton.gameObject.SetActive(true);
                                usingButton.gameObject.SetActive(false);
                                usingUnderwayButton.gameObject.SetActive(false);
                            }
                            // The selection check comes after ownership, as for guns, but against
                            // selectSkinIndex.
                            if (i == MyData.selectSkinIndex)
                            {
                                buyButton.gameObject.SetActive(false);
                                usingButton.gameObject.SetActive(false);
                                usingUnderwayButton.gameObject.SetActive(true);
                            }
                            break;
                        case 1:
                            itemName.text = "毒蝎臂";
                            price.text = "500";
                            handStability.text = "20%";
                            if (MyData.SkinStr[i].Equals('0'))
                            {
                                buyButton.gameObject.SetActive(false);
                                usingButton.gameObject.SetActive(true);
                                usingUnderwayButton.gameObject.SetActive(false);
                            }
                            else
                            {
                                buyButton.gameObject.SetActive(true);
                                usingButton.gameObject.SetActive(false);
                                usingUnderwayButton.gameObject.SetActive(false);
                            }
                            if (i == MyData.selectSkinIndex)
                            {
                                buyButton.gameObject.SetActive(false);
                                usingButton.gameObject.SetActive(false);
                                usingUnderwayButton.gameObject.SetActive(true);
                            }
                            break;
                        case 2:
                            itemName.text = "恶龙臂";
                            price.text = "500";
                            handStability.text = "20%";
                            if (MyData.SkinStr[i].Equals('0'))
                            {
                                buyButton.gameObject.SetActive(false);
                                usingButton.gameObject.SetActive(true);
                                usingUnderwayButton.gameObject.SetActive(false);
                            }
                            else
                            {
                                buyButton.gameObject.SetActive(true);
                                usingButton.gameObject.SetActive(false);
                                usingUnderwayButton.gameObject.SetActive(false);
                            }
                            if (i == MyData.selectSkinIndex)
                            {
                                buyButton.gameObject.SetActive(false);
                                usingButton.gameObject.SetActive(false);
                                usingUnderwayButton.gameObject.SetActive(true);
                            }
                            break;
                        case 3:
                            itemName.text = "贪狼臂";
                            price.text = "500";
                            handStability.text = "20%";
                            if (MyData.SkinStr[i].Equals('0'))
                            {
                                buyButton.gameObject.SetActive(false);
                                usingButton.gameObject.SetActive(true);
                                usingUnderwayButton.gameObject.SetActive(false);
                            }
                            else
                            {
                                buyButton.gameObject.SetActive(true);
                                usingButton.gameObject.SetActive(false);
                                usingUnderwayButton.gameObject.SetActive(false);
                            }
                            if (i == MyData.selectSkinIndex)
                            {
                                buyButton.gameObject.SetActive(false);
                                usingButton.gameObject.SetActive(false);
                                usingUnderwayButton.gameObject.SetActive(true);
                            }
                            break;
                        case 4:
                            itemName.text = "猛虎臂";
                            price.text = "500";
                            handStability.text = "20%";
                            if (MyData.SkinStr[i].Equals('0'))
                            {
                                buyButton.gameObject.SetActive(false);
                                usingButton.gameObject.SetActive(true);
                                usingUnderwayButton.gameObject.SetActive(false);
                            }
                            else
                            {
                                buyButton.gameObject.SetActive(true);
                                usingButton.gameObject.SetActive(false);
                                usingUnderwayButton.gameObject.SetActive(false);
                            }
                            if (i == MyData.selectSkinIndex)
                            {
                                buyButton.gameObject.SetActive(false);
                                usingButton.gameObject.SetActive(false);
                                usingUnderwayButton.gameObject.SetActive(true);
                            }
                            break;
                        case 5:
                            itemName.text = "金雕臂";
                            price.text = "500";
                            handStability.text = "20%";
                            if (MyData.SkinStr[i].Equals('0'))
                            {
                                buyButton.gameObject.SetActive(false);
                                usingButton.gameObject.SetActive(true);
                                usingUnderwayButton.gameObject.SetActive(false);
                            }
                            else
                            {
                                buyButton.gameObject.SetActive(true);
                                usingButton.gameObject.SetActive(false);
                                usingUnderwayButton.gameObject.SetActive(false);
                            }
                            if (i == MyData.selectSkinIndex)
                            {
                                buyButton.gameObject.SetActive(false);
                                usingButton.gameObject.SetActive(false);
                                usingUnderwayButton.gameObject.SetActive(true);
                            }
                            break;
                    }
                }
            }
        }

    }

    #endregion

    #region 按钮操作



    /// <summary>
    /// 购买
    /// </summary>
    public void OnBuyButton()
    {
        // The price comes from the shown price text, so it belongs to the item UpdateItemMsg last
        // filled in, the same one as currentItemIndex. Both branches do the same steps, one on the
        // gun data and one on the skin data.
        int priceCount = int.Parse(price.text);
        if (gunS.activeInHierarchy)
        {
            // Gold equal to the price is enough: with 1000 gold, the M16 at 1000 leaves 0.
            if (MyData.playergoldCount >= priceCount)
            {
                MyData.playergoldCount -= priceCount;
                goldCountText.text = MyData.playergoldCount.ToString();
                // char.Parse needs a one-character string, so this handles indices 0 to 9 only; a
                // larger index makes it throw.
                char indexChar = char.Parse(currentItemIndex.ToString());
                // Replace changes every occurrence of the index digit, not the character at that
                // position: for index 3 each '3' becomes '0'. The gun reads as owned in
                // UpdateItemMsg only if position 3 held '3' or was already '0'.
                MyData.weapoStr = MyData.weapoStr.Replace(indexChar, '0');
                // The new gold total and ownership string are both written under their PlayerPrefs
                // keys.
                PlayerPrefs.SetInt("playergoldCount", MyData.playergoldCount);
                PlayerPrefs.SetString("weapoStr", MyData.weapoStr);
                // The buy button shows only for an item neither owned nor selected, so after
                // buying only the buy/use pair is swapped.
                buyButton.gameObject.SetActive(false);
                usingButton.gameObject.SetActive(true);
                // Loads the MsgShow_Frame prefab from a Resources folder and places a copy under
                // the shop's parent at its local origin.
                GameObject msgTips = Resources.Load("MsgShow_Frame") as GameObject;
                GameObject msgPanel = Instantiate(msgTips, transform.parent);
                // Instantiate adds a (Clone) suffix to the copy's name; resetting it to the
                // prefab's name lets the Find check in the failure branch detect a tip that is
                // still showing.
                msgPanel.name = msgTips.name;
                msgPanel.transform.Find("MsgLabel").GetComponent<Text>().text = "解锁成功";
                msgPanel.transform.localPosition = Vector3.zero;
                // The tip removes itself 2.5 seconds later.
                Destroy(msgPanel, 2.5f);

            }
            else
            {
                // While an earlier tip named MsgShow_Frame is still under the parent, a repeated
                // failed click adds nothing; the success branch has no such check.
                if (transform.parent.Find("MsgShow_Frame") != null)
                    return;
                GameObject msgTips = Resources.Load("MsgShow_Frame") as GameObject;
                GameObject msgPanel = Instantiate(msgTips, transform.parent);
                msgPanel.name = msgTips.name;
                msgPanel.transform.Find("MsgLabel").GetComponent<Text>().text = "金钱不足！";
                msgPanel.transform.localPosition = Vector3.zero;
                Destroy(msgPanel, 2.5f);
            }
            print("Guns:" + currentItemIndex);
        }
        else
        {
            if (MyData.playergoldCount >= priceCount)
            {
                MyData.playergoldCount -= priceCount;
                goldCountText.text = MyData.playergoldCount.ToString();
                // The same single-digit rule as for guns.
                char indexChar = char.Parse(currentItemIndex.ToString());
                // The same Replace rule on SkinStr: every occurrence of the index digit becomes
                // '0'.
                MyData.SkinStr = MyData.SkinStr.Replace(indexChar, '0');
                print(MyData.SkinStr);

                PlayerPrefs.SetInt("playergoldCount", MyData.playergoldCount);
                PlayerPrefs.SetString("SkinStr", MyData.SkinStr);
                buyButton.gameObject.SetActive(false);
                usingButton.gameObject.SetActive(true);
                GameObject msgTips = Resources.Load("MsgShow_Frame") as GameObject;
                GameObject msgPanel = Instantiate(msgTips, transform.parent);
                msgPanel.name = msgTips.name;
                msgPanel.transform.Find("MsgLabel").GetComponent<Text>().text = "解锁成功";
                msgPanel.transform.localPosition = Vector3.zero;
                Destroy(msgPanel, 2.5f);

            }
            else
            {
                if (transform.parent.Find("MsgShow_Frame") != null)
                    return;
                GameObject msgTips = Resources.Load("MsgShow_Frame") as GameObject;
                GameObject msgPanel = Instantiate(msgTips, transform.parent);
                msgPanel.name = msgTips.name;
                msgPanel.transform.Find("MsgLabel").GetComponent<Text>().text = "金钱不足！";
                msgPanel.transform.localPosition = Vector3.zero;
                Destroy(msgPanel, 2.5f);
            }
            print("Skin:" + currentItemIndex);
        }
    }

    /// <summary>
    /// 使用
    /// </summary>
    public void OnSetUsingUnderWay()
    {
        // Records currentItemIndex as the chosen gun or skin in MyData and PlayerPrefs and swaps
        // the use button for the in-use one. It does not check ownership itself; it relies on
        // UpdateItemMsg showing the use button only for owned items.
        if (gunS.activeInHierarchy)
        {
            // The previously selected item's buttons are not touched here; UpdateItemMsg rebuilds
            // them when that item is shown again.
            MyData.selectWeaponIndex = currentItemIndex;
            usingButton.gameObject.SetActive(false);
            usingUnderwayButton.gameObject.SetActive(true);
            PlayerPrefs.SetInt("selectWeaponIndex", MyData.selectWeaponIndex);
            print("Guns" + MyData.selectWeaponIndex + ":使用中");
        }
        else
        {
            MyData.selectSkinIndex = currentItemIndex;
            usingButton.gameObject.SetActive(false);
            usingUnderwayButton.gameObject.SetActive(true);
            PlayerPrefs.SetInt("selectSkinIndex", MyData.selectSkinIndex);
            print("Skin" + MyData.selectSkinIndex + ":使用中");
        }
    }


    #endregion

}
