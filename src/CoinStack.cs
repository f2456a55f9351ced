/*
 * Shows gold as up to 30 coin objects spread across three child stack objects of ten coins each,
 * alongside a gold text. The coin count is always the sum of the stacks' children, and
 * _currentStack indexes the stack that receives the next coin. AddCoin and AddCoinsImmediately add
 * coins. Coins are removed only when GoldCountUpdated reports a negative amount, one coin per gold
 * lost, from the top of the stack. Start subscribes to the event and OnDestroy unsubscribes.
 */
using DG.Tweening;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CoinStack : MonoBehaviour {

    private int _currentStack;
    public Text GoldText;

    private readonly int MAX_COIN_STACK_HEIGHT = 10;
    private readonly float DISTANCE_BETWEEN_STACK = 200f;
    private readonly float COIN_HEIGHT = 20f;

    private readonly int MAX_COINS = 30;

    public List<GameObject> CoinStacks = new List<GameObject>();

    void Awake() {
        // 30 / 10 gives three stacks at local y 0, 200 and 400. After the Reverse, index 0 is the
        // stack at 400.
        for(int i = 0; i < MAX_COINS / MAX_COIN_STACK_HEIGHT; i++) {
            GameObject coinStack = new GameObject();
            coinStack.transform.SetParent(gameObject.transform);
            coinStack.gameObject.transform.localPosition = Vector3.zero;
            coinStack.gameObject.transform.localPosition += new Vector3(0,  DISTANCE_BETWEEN_STACK * i, 0);
            CoinStacks.Add(coinStack);
        }
        CoinStacks.Reverse();
    }

    // Use this for initialization
    void Start () {        
        SyncText();
        BattleApp.Instance.GoldCountUpdated += Instance_GoldCountUpdated;
    }

    void OnDestroy() {
        BattleApp.Instance.GoldCountUpdated -= Instance_GoldCountUpdated;
    }

    private void SyncText() {
        // With zero gold the text is hidden rather than showing zero.
        if(Session.Instance.Gold == 0) {
            GoldText.gameObject.SetActive(false);
        } else {
            GoldText.text =  Session.Instance.Gold + Strings.GOLD_ICON;
            GoldText.gameObject.SetActive(true);
        }
    }

    private void Instance_GoldCountUpdated(int goldAcquired, int newTotalGold) {

        if(goldAcquired < 0) {
            for(int i = 0; i < Mathf.Abs(goldAcquired); i++) {
                int stackToRemove = _currentStack;
                if(CoinStacks[_currentStack].transform.childCount == 0) {
                    // If the current stack is empty, removal steps back one stack, never below
                    // index 0.
                    stackToRemove = Math.Max(0, stackToRemove - 1);
                }
          
                GameObject coinStackToRemoveFrom = CoinStacks[stackToRemove];
                if(coinStackToRemoveFrom.transform.childCount > 0) {
                    Coin coin = coinStackToRemoveFrom.transform.GetChild(coinStackToRemoveFrom.transform.childCount - 1).GetComponent<Coin>();
                    coin.gameObject.transform.SetParent(null); 


                    // The stack index is recomputed from the remaining count and capped at 2.
                    // Example: 21 coins left gives 2, and 15 coins left gives 1.
                    _currentStack = Mathf.Min(((MAX_COINS / MAX_COIN_STACK_HEIGHT) - 1), CoinCount / MAX_COIN_STACK_HEIGHT);
                    coin.gameObject.GetComponent<Image>().DOFade(0, 0.5f).OnComplete(() => {
                        Destroy(coin.gameObject);
                    });
                }
            }
            _currentStack = Mathf.Min(((MAX_COINS / MAX_COIN_STACK_HEIGHT) - 1), CoinCount / MAX_COIN_STACK_HEIGHT);
        }
        SyncText();
    }

    public void AddCoinsImmediately(int numCoinsToAdd) {
        if(CoinCount + numCoinsToAdd > MAX_COINS) {
            // The request is clamped to the free slots. Example: 25 coins plus a request for 10
            // adds only 5.
            numCoinsToAdd = MAX_COINS - CoinCount; 
        }

        for(int i = 0; i < numCoinsToAdd; i++) {
           Coin coin =  Prefab<Coin>.CreatePrefab(Sprites.PREFAB_UI_PATH);
            Ui.MoveToForground(coin.gameObject);
            AddCoin(coin, 0);
        }
    }

    public void AddCoin(Coin coin, float animationTime = 0.5f) {

        // When the stacks are full, the incoming coin is destroyed instead of being stacked.
        if(CoinCount == MAX_COINS) {
            Destroy(coin.gameObject);
            return;
        }

        coin.gameObject.transform.SetParent(CoinStacks[_currentStack].gameObject.transform);
        // The count already includes the new coin here. Example: the tenth coin makes the count
        // 10, so the next coin goes to the following stack.
        if(CoinCount % MAX_COIN_STACK_HEIGHT == 0) {
            _currentStack = Mathf.Min(2,  _currentStack + 1);
        }

        // The integer Range overloads give horizontal jitter of 0 to 9 and vertical jitter of 0 to
        // 4.
        float randX = UnityEngine.Random.Range(0, 10);
        float randY = UnityEngine.Random.Range(0, 5);

        // Height is the stack offset plus 20 units for each coin already on it (the last stack
        // also takes the thirtieth coin on top).
        var yPos = gameObject.GetY() + (_currentStack * DISTANCE_BETWEEN_STACK) + (COIN_HEIGHT * (CoinCount - _currentStack * MAX_COIN_STACK_HEIGHT));
        coin.gameObject.transform.DOMove(new Vector3(gameObject.GetX() + randX, yPos + randY, coin.GetZ()), animationTime);
    }

    /// <summary>
    /// Recomputed from the children on every access, so a coin detached with SetParent(null) stops
    /// counting immediately.
    /// </summary>
    private int CoinCount {
        get {
            int sum = 0;
            foreach(GameObject coinStackObj in CoinStacks) {
                sum += coinStackObj.transform.childCount;
            }
            return sum;
        }
    }
}
