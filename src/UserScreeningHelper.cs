/*
 * Tracks per-day engagement goals over seven login days and reports each goal once per day as a
 * name-only game event through SDKIntergrationManager. Counters live in a UserScreenSDKFile saved
 * as JSON under persistentDataPath, loaded in Awake and written after most changes. A counter set
 * to -1 marks its goal as reported, and its Check method ignores it until DailyRset advances the
 * day and zeroes everything. Play time is sampled once a minute while the app is in the
 * foreground.
 */
using System;
using UnityEngine;

[System.Serializable]
public class UserScreenSDKFile
{
	public int iZalviRiaLoginIndex;//let 0 = day 1
    public int iZalviRiaAccumulateGameTime;
    public int iZalviRiaFoodCatTimes;
    public int iZalviRiaFinishBookTimes;

    public int iZalviRiaConsumDiamond;
    public int iZalviRiaSubscription;
}
	



public class UserScreeningHelper : MonoBehaviour {
	UserScreenSDKFile _UserScreenSDKFile=null;

	static UserScreeningHelper _instance;
	/// <summary>
	/// Counts CheckGameTime calls this session; the first call adds no time.
	/// </summary>
	int CheckGameTimeCount=0;
	const int iDay=7;
	/// <summary>
	/// Per-day thresholds indexed by iZalviRiaLoginIndex 0 to 6; game time is in minutes, the others
	/// are counts.
	/// </summary>
	readonly int[] IDayGameTime=new int[iDay]{30,50,70,80,100,110,120};
	readonly int[] IFooCat=new int[iDay]{2,2,2,2,2,2,2};
	readonly int[] IFinishBook=new int[iDay]{12,10,10,10,10,10,10};
	readonly int[] IConsumDiamond=new int[iDay]{1,1,1,1,1,1,1};
	readonly int[] ISubscription=new int[iDay]{1,1,1,1,1,1,1};
	
	public static UserScreeningHelper Instance
	{
		get
		{
			if (null == _instance)
			{
				// Reuses a component already in the scene; otherwise it makes a new GameObject,
				// and AddComponent runs Awake, so data is loaded before the getter returns.
				_instance = FindObjectOfType(typeof(UserScreeningHelper)) as UserScreeningHelper;
				
				if (null == _instance)
				{
					
					GameObject go = new GameObject();
					_instance = go.AddComponent<UserScreeningHelper>();
					
				}
				
				return _instance;
			}
			return _instance;
		}
	}

	void LoadData()
    {
        string RootPath = Application.persistentDataPath + "/zalviria/" + "UserScreenData.dat";
       	_UserScreenSDKFile = AGF.FileHelper.LoadObjectFromJson<UserScreenSDKFile>(RootPath);
        // A null load starts a zeroed record and writes it straight away.
        if (_UserScreenSDKFile == null)
        {
            _UserScreenSDKFile=new UserScreenSDKFile();
            SaveLocal();
        }
    }

    public void SaveLocal()
    {
         string RootPath = Application.persistentDataPath + "/zalviria/" + "UserScreenData.dat";
               AGF.FileHelper.SaveObjectAsJson(_UserScreenSDKFile, RootPath);
    }

	// Use this for initialization
	void Awake () {
		LoadData();
		DontDestroyOnLoad(this);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void OnApplicationFocus(bool focus)
    {
    }

    void OnApplicationPause(bool pause)
    {
        if (pause == false)
            {
                  // On resume, samples play time now and then every 60 seconds, without starting a
                  // second invoke if one is already running.
                  if (!IsInvoking("CheckGameTime"))  
		            InvokeRepeating("CheckGameTime", 0, 60);	
            }
		else
			{

                // Pausing cancels every Invoke on this component, which stops the play-time
                // sampling.
                CancelInvoke();
			}

    }

    void OnApplicationQuit()
    {
    }
	

	public void DailyRset()
	{
        // Moves to the next day's thresholds and clears the -1 reported marks along with the
        // counters.
        _UserScreenSDKFile.iZalviRiaLoginIndex++;
		_UserScreenSDKFile.iZalviRiaAccumulateGameTime=0;
		_UserScreenSDKFile.iZalviRiaFoodCatTimes = 0;
		_UserScreenSDKFile.iZalviRiaFinishBookTimes = 0;
		
		_UserScreenSDKFile.iZalviRiaConsumDiamond = 0;
		_UserScreenSDKFile.iZalviRiaSubscription=0;
		SaveLocal();
	}

	/// <summary>
	/// Requires Awake to have loaded data.
	/// </summary>
	public void CheckGameTime()
	{
		if(_UserScreenSDKFile.iZalviRiaAccumulateGameTime==-1)
			return;
		// Play time is kept in seconds, 60 per sample after the first: on day index 0 the goal is
		// 30*60 = 1800, reached on the 31st call.
		if((CheckGameTimeCount++)>0)
			_UserScreenSDKFile.iZalviRiaAccumulateGameTime+=60;
		// From index 7 on there are no thresholds; counting goes on, but nothing is checked or
		// saved.
		if(_UserScreenSDKFile.iZalviRiaLoginIndex<iDay)
		{
		 	if(_UserScreenSDKFile.iZalviRiaAccumulateGameTime>=IDayGameTime[_UserScreenSDKFile.iZalviRiaLoginIndex]*60)
			{
				SDKIntergrationManager.Instance.TrackEventNameOnly(GetKey(1));
		  		_UserScreenSDKFile.iZalviRiaAccumulateGameTime=-1;
				// Once today's play-time goal is reported, sampling stops until the next resume.
				CancelInvoke();
			}
			SaveLocal();
		}
	}
	public void CheckFoodCat()
	{
		if(_UserScreenSDKFile.iZalviRiaFoodCatTimes==-1)
			return;
			 _UserScreenSDKFile.iZalviRiaFoodCatTimes++;
		if(_UserScreenSDKFile.iZalviRiaLoginIndex<iDay)
		{
			// Equality is enough here because the counter rises by one and is set to -1 once it
			// matches.
			if(_UserScreenSDKFile.iZalviRiaFoodCatTimes==IFooCat[_UserScreenSDKFile.iZalviRiaLoginIndex])
			{
				SDKIntergrationManager.Instance.TrackEventNameOnly(GetKey(2));
		  		_UserScreenSDKFile.iZalviRiaFoodCatTimes=-1;
			}
			 SaveLocal();
		}
	}

	public void CheckFinishBook()
	{
		if(_UserScreenSDKFile.iZalviRiaFinishBookTimes==-1)
			return;
		 _UserScreenSDKFile.iZalviRiaFinishBookTimes++;
        if (_UserScreenSDKFile.iZalviRiaLoginIndex < iDay)
        {
			if(_UserScreenSDKFile.iZalviRiaFinishBookTimes==IFinishBook[_UserScreenSDKFile.iZalviRiaLoginIndex])
			{
				SDKIntergrationManager.Instance.TrackEventNameOnly(GetKey(3));
		  		_UserScreenSDKFile.iZalviRiaFinishBookTimes=-1;
			}
			SaveLocal();
        }
	}

    public void CheckConsumDiamond(int value)
    {
		if(_UserScreenSDKFile.iZalviRiaConsumDiamond==-1)
			return;
		// Adds the amount spent, so one call can pass the threshold; that is why the test is >=
		// rather than ==.
		_UserScreenSDKFile.iZalviRiaConsumDiamond+=value;
		if (_UserScreenSDKFile.iZalviRiaLoginIndex < iDay)
		{
			if(_UserScreenSDKFile.iZalviRiaConsumDiamond>=IConsumDiamond[_UserScreenSDKFile.iZalviRiaLoginIndex])
			{
				SDKIntergrationManager.Instance.TrackEventNameOnly(GetKey(4));
		  		_UserScreenSDKFile.iZalviRiaConsumDiamond=-1;
			}
			SaveLocal();
		}
    }

	public void CheckSubscription()
	{
		if(_UserScreenSDKFile.iZalviRiaSubscription==-1)
            return;
		_UserScreenSDKFile.iZalviRiaSubscription++;
		if (_UserScreenSDKFile.iZalviRiaLoginIndex < iDay)
        {
			
			if(_UserScreenSDKFile.iZalviRiaSubscription==ISubscription[_UserScreenSDKFile.iZalviRiaLoginIndex])
			{
				SDKIntergrationManager.Instance.TrackEventNameOnly(GetKey(5));
		  		_UserScreenSDKFile.iZalviRiaSubscription=-1;
			}
			SaveLocal();
		}
	}

	private long GetTimeStamp(bool bSecondsflag=true)
	{
	// Unix time from UtcNow, in seconds by default or in milliseconds.
	TimeSpan ts = (DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0));   
	long timeStamp;

	if(bSecondsflag==true)
		timeStamp=Convert.ToInt64(ts.TotalSeconds);
	else 
		timeStamp=Convert.ToInt64(ts.TotalMilliseconds);
	return timeStamp;
	}

	string GetKey(int type)
	{
		// Keys number five goals per day: day index 2 with type 3 gives "time13".
		return "time"+((_UserScreenSDKFile.iZalviRiaLoginIndex)*5+type);
	}

}
