// Stand-in for the sign-in/billing SDK: entry point (one local account; answers come on a later frame).
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using SG;
using UnityEngine;

public static class SGU
{
    private class Store
    {
        public SGUAccount Account;
        public SGUPlayerDetails Details;
        public int Gold;
        public Dictionary<string, SGUOrderState> Orders = new Dictionary<string, SGUOrderState>();
    }

    private static SGUCallbackEntity mEntity;

    public static string LastOrderID { get; private set; }

    public static void initialize(SGUCallbackEntity entity)
    {
        mEntity = entity;
        GameObject receiver = new GameObject("SGU");
        receiver.AddComponent<SGUReceiver>();
        UnityEngine.Object.DontDestroyOnLoad(receiver);
    }

    public static void Init(string param, bool flag)
    {
        Answer(e => e.OnInit(SGUResult.Success));
    }

    public static void SetSystemProperty(string key, string value)
    {
    }

    public static string GetChannelName()
    {
        return "local";
    }

    public static void Login()
    {
        Store store = Load();
        if (store.Account == null)
        {
            store.Account = new SGUAccount { OpenID = NewId(), RecoverToken = NewId(), Version = "1.0" };
            store.Details = new SGUPlayerDetails { KidFace = "3", Children = new[] { new SGUChild { Name = "Kid" } } };
        }
        SignIn(store);
    }

    public static void Recover(string token)
    {
        Store store = Load();
        if (store.Account?.RecoverToken == token)
        {
            SignIn(store);
        }
        else
        {
            Answer(e => e.OnLogin(SGUResult.LoginFailStatus, null));
        }
    }

    internal static void SignOut()
    {
        Store store = Load();
        if (store.Account != null)
        {
            store.Account.RecoverToken = NewId();
            store.Account.SG_SessionID = null;
            Save(store);
        }
        Answer(e => e.OnLogout(SGUResult.LogoutStatus));
    }

    public static void StartGame()
    {
        Answer(e => e.OnStartGame(SGUResult.Success));
    }

    public static void StopGame()
    {
        Answer(e => e.OnStopGame(SGUResult.Success));
    }

    public static void RunExtMethod(string method, string arg)
    {
        SGUExtMethodResult result = new SGUExtMethodResult { Cookie = method };
        Answer(e => e.OnExtMethod(SGUResult.Success, result));
    }

    public static void GetPlayerDetails()
    {
        SGUPlayerDetails details = Load().Details;
        Answer(e => e.OnPlayerDetails(SGUResult.UpdateStatus, details));
    }

    public static void GetTreasureList()
    {
        SGUTreasure gold = new SGUTreasure { Name = "Gold", Value = Load().Gold };
        Answer(e => e.OnTreasureList(SGUResult.UpdateStatus, gold));
    }

    public static void GetProductList(string arg)
    {
        string path = Path.Combine(AppContext.BaseDirectory, "SG", "products.json");
        List<SGUProduct> products = JsonConvert.DeserializeObject<List<SGUProduct>>(File.ReadAllText(path));
        Answer(e =>
        {
            foreach (SGUProduct product in products)
            {
                e.OnProduct(SGUResult.Success, product);
            }
            e.OnProduct(SGUResult.Success, null);
        });
    }

    public static void Buy(string productId)
    {
        Store store = Load();
        SGUOrderState order = new SGUOrderState { OrderID = NewId(), ProductID = productId, State = "unpaid" };
        store.Orders[order.OrderID] = order;
        Save(store);
        LastOrderID = order.OrderID;
        Answer(e =>
        {
            e.OnPay(SGUResult.PayFailStatus);
            e.OnOrderState(SGUResult.Success, order);
        });
    }

    public static void GetOrderState(string orderId)
    {
        SGUOrderState order = Load().Orders[orderId];
        Answer(e => e.OnOrderState(SGUResult.Success, order));
    }

    public static void DeliverOrder(string orderId, string message)
    {
        Store store = Load();
        SGUOrderState order = store.Orders[orderId];
        order.State = "delivered";
        order.Message = message;
        Save(store);
        Answer(e => e.OnOrderState(SGUResult.Success, order));
    }

    private static void SignIn(Store store)
    {
        store.Account.SG_SessionID = NewId();
        Save(store);
        SGUAccount account = store.Account;
        Answer(e => e.OnLogin(SGUResult.Success, account));
    }

    private static void Answer(Action<SGUCallbackEntity> answer)
    {
        EngineLoop.Post(() => answer(mEntity));
    }

    private static string NewId()
    {
        return Guid.NewGuid().ToString();
    }

    private static string StorePath => Path.Combine(Application.persistentDataPath, "sg-account.json");

    private static Store Load()
    {
        return File.Exists(StorePath) ? JsonConvert.DeserializeObject<Store>(File.ReadAllText(StorePath)) : new Store();
    }

    private static void Save(Store store)
    {
        Directory.CreateDirectory(Application.persistentDataPath);
        File.WriteAllText(StorePath, JsonConvert.SerializeObject(store, Formatting.Indented));
    }
}
