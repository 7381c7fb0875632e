/*
 * Moves the player between a fixed set of stands and tells listeners when it has moved. Each stand
 * index picks a transform from positions for the player and one from camPositions for the camera,
 * so camPositions must be at least as long as positions. Stand changes come from the P key,
 * NextPosition or NextPosition(int); only the two NextPosition methods also move duck spawning
 * outside wave mode and raise PlayerPositionChanged. The player also listens to the gun's duck
 * alert and lowers ducks that come close.
 */
using UnityEngine;
using System;
public class PlayerPositionChangedEventArgs : EventArgs
{
    public GameObject Player { get; set; }
    public PlayerPositionChangedEventArgs(GameObject Player)
    {
        this.Player = Player;
    }

}
public class Player : MonoBehaviour
{
    public event PlayerPositionChangedEventHandler PlayerPositionChanged;
    protected virtual void OnPlayerPositionChanged(PlayerPositionChangedEventArgs e)
    {
        if (PlayerPositionChanged != null)
            PlayerPositionChanged(this, e);
    }

    public GameObject[] positions;
    public int index = 0;
    public GameObject cam;
    public GameObject[] camPositions;
    public GunHanddle gunHandle;
    public GameObject effect;
    private void Start()
    {
        ChangeTransform();
        gunHandle.DuckAlert += new DuckAlertEventHandler(GunHandle_DuckAlert);
    }

    void GunHandle_DuckAlert(object sender, DuckAlertEventArgs e)
    {
      var distance =  Vector3.Distance(transform.position, e.Duck.transform.position);
        // Only ducks within 150 units are moved; each alert drops one by 15 units per second,
        // scaled by the frame time.
        if (distance<150)
        {
          e.Duck.transform.Translate(0, -15*Time.deltaTime, 0);
        }
           
    }
    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Return))
        {
        }
            if (Input.GetKeyDown(KeyCode.P))
        {
            index++;

            // Wraps past the last stand: with 3 stands, index goes from 2 to 3 and then back to 0.
            if (index > positions.Length - 1)
                index = 0;

            ChangeTransform();
        }
    }

    public void ChangeTransform()
    {
        // Set from the stand before moving, so MouseLook turns the view relative to the new stand.
        GetComponent<MouseLook>().originalRotation = positions[index].transform.rotation;

        transform.position = positions[index].transform.position;
        transform.rotation = positions[index].transform.rotation;
        GetComponent<MouseLook>().Reset();
        cam.transform.position = camPositions[index].transform.position;
        cam.transform.rotation = camPositions[index].transform.rotation;

  
        
       
      // In wave mode the duck UI and season name are refreshed after every move, including the
      // first one from Start.
      if (GameObject.Find("GamePlay").GetComponent<GamePlay>().waveMode)
      {
          GameObject.Find("GamePlay").GetComponent<GamePlay>().UpdateDuckUI();
          GameObject.Find("GamePlay").GetComponent<GamePlay>().SetSeasonName();
      }
       
    }
    public void NextPosition()
    {
        index++;

        if (index > positions.Length - 1)
            index = 0;

      ChangeTransform();
      if (!GameObject.Find("GamePlay").GetComponent<GamePlay>().waveMode)
      {
          GameObject.Find("DuckManager").GetComponent<DuckManager>().ChangeSpawn(index);
      }
        OnPlayerPositionChanged(new PlayerPositionChangedEventArgs(this.gameObject));
      

    }
    public void NextPosition(int index)
    {
        // The index is not range-checked here, so it must be a valid slot in both positions and
        // camPositions.
        this.index = index;

        ChangeTransform();
        if (!GameObject.Find("GamePlay").GetComponent<GamePlay>().waveMode)
        {
            GameObject.Find("DuckManager").GetComponent<DuckManager>().ChangeSpawn(index);
        }

        OnPlayerPositionChanged(new PlayerPositionChangedEventArgs(this.gameObject));
    }
}
