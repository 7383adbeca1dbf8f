/*
 * Fills one leaderboard row in the Unity UI from an MELeaderInfo: highlight, avatar, rank number,
 * top-place markers, name, stats and points. Init stores the leaderboard type and then calls
 * UpdateInfo. UpdateInfo reads that stored type to choose between Facebook and ordinary names, so
 * calling it alone uses whatever type was last set. The local player's row takes its name and
 * races from PlayerPrefs and its cars and level from the data model, not from the info object.
 */
using System;
using System.Text;
using DataModel.DataSpace;
using UnityEngine;

public class MELeaderInfoUIItem : MonoBehaviourExt
{
    /// <summary>
    /// Place-change arrows for the row; when isActive is set, Apply hides both arrows.
    /// </summary>
    [Serializable]
    public class DeltaPlace
    {
        public bool isActive;

        public GameObject up;
        public GameObject down;

        public UILabel[] labels;
        
        public void Apply(int currentNumber, int prevNumber)
        {
            if(!isActive)
                return;
            
            if(up != null)
                up.SetActive(false);
            
            if(down != null)
                down.SetActive(false);
        }
    }

    public DeltaPlace deltaPlace;
    
    public GameObject highlight;
    public GameObject activeUserDot;

    public GameObject[] firstPlacesObjects;
    
    public UILabel number;
    public UILabel username;
    public UILabel points;
    public UITexture avatar;
    public UILabel cars;
    public UILabel races;
    public UILabel level;

    private bool cacheAvatars;
    private MELeaderboardController.Type type;

    Texture2D defaultTexture;

    /// <summary>
    /// Shows the marker for places 1 up to the array length, e.g. place 2 turns on element 1; any
    /// other place, including 0 and negatives, leaves every marker hidden.
    /// </summary>
    private void ApplyFirstPlacesObjects(int place)
    {
        if(firstPlacesObjects == null)
            return;
        
        foreach(GameObject obj in firstPlacesObjects)
        {
            obj.SetActive(false);
        }
        
        if(place <= firstPlacesObjects.Length && place > 0)
            firstPlacesObjects[place-1].SetActive(true);
    }
    
    public void UpdateInfo(MELeaderInfo info, int number, bool cacheAvatars = false)
    {
        // The default avatar is loaded once and reused by later calls.
        if(defaultTexture == null)
            defaultTexture = Resources.Load("Common/default") as Texture2D;
        
        this.cacheAvatars = cacheAvatars;
        
        
        if(info.isMe)
        {
            if(highlight != null)
                highlight.SetActive(true);
        }
        else
        {
            if(highlight != null)
                highlight.SetActive(false);
        }

        

        // Only the Facebook leaderboard prefers facebookName, falling back to nickName when it is
        // empty; every other type shows nickName.
        string userNickname = type != MELeaderboardController.Type.Facebook ? info.nickName :
            (!string.IsNullOrEmpty(info.facebookName) ? info.facebookName : info.nickName);
        
        if(avatar != null)
        {
            if(info.icon != null)
            {
                if(avatar.mainTexture != info.icon)
                    avatar.mainTexture = info.icon;
            }
            else
            {
                // With no icon and a non-empty facebookId, the current texture is left as it is;
                // the default texture is used only when facebookId is empty.
                if (string.IsNullOrEmpty(info.facebookId))
                {
                	if(avatar.mainTexture != defaultTexture)
                	{
                		avatar.mainTexture = defaultTexture;
                	}
                }
            }
        }

        if (deltaPlace != null)
        {
            deltaPlace.Apply(number, info.lpoints);
        }
        
        ApplyFirstPlacesObjects(number);

        if(this.number != null)
            this.number.text = number < 0 ? "-" : number.ToString();

        if(info.isMe)
        {
            // The local player's stats are written only when both highlight and username exist;
            // otherwise those labels keep their old text.
            if(highlight != null && username != null)
            {
                username.text = PlayerPrefs.GetString("uiname");
            
                if(cars != null)
                    cars.text = DataOwnerSample.DataModel.Garage.Cars.Count.ToString();
            
                if(races != null)
                    races.text = PlayerPrefs.GetInt("jiyi").ToString();
            
                if(level != null)
                    level.text = DataOwnerSample.DataModel.Account.Level.ToString();
            }
        }
        else
        {
            if(username != null)
                username.text = userNickname;
            
            if(cars != null)
                cars.text = info.cars.ToString();
            
            if(races != null)
                races.text = info.races.ToString();
            
            if(level != null)
                level.text = info.level.ToString();
        }
        
        if(points != null)
            points.text = info.points.ToString("# ### ### ##0").Trim();

        if(activeUserDot != null)
        {
            // The dot shows only for rows with more than zero points.
            activeUserDot.SetActive(info.points > 0);
        }
    }

    public void Init(MELeaderboardController.Type type, MapId mapId, MELeaderInfo info, int number, bool cacheAvatars = true)
    {
        // type must be set before UpdateInfo runs, because UpdateInfo reads it to choose the name.
        this.type = type;
        this.cacheAvatars = cacheAvatars;
        
        UpdateInfo(info, number, cacheAvatars);
    }
}
