/*
 * Scene decoration behaviours for Unity objects, each running on its own from Update or from
 * coroutines started in Start. Most of them rock, slide, spin or rotate a transform.
 * WaterBreakEmitter spawns prefab instances in random bursts. RandomPlaySpriteAnimAlt plays a
 * named sprite animation after a random number of loops of the current one. Rock and Slide chain
 * iTween tweens by naming their own Animate method as the completion callback, so each finished
 * tween starts the next.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

public class Blink : MonoBehaviour {
  // Use this for initialization
  void Start () {
    
  }
  
  // Update is called once per frame
  void Update () {
  }
}
/// <summary>
/// Waits for a random number of loops of the sprite's current animation, then plays the named
/// animation once and picks a new loop count.
/// </summary>
public class RandomPlaySpriteAnimAlt : MonoBehaviour {
  public PackedSprite Sprite;
  public string AnimName;
  public int MinLoops = 3;
  public int MaxLoops = 5;
  
  private int LoopsPlayed;
  private int LoopsToPlay;
  private int FrameCount;
  private int LastFrame;
  private float AnimDuration;
  private float Framerate;
  
  public void Start() {
    // Integer Random.Range excludes the max, so with the defaults 3 and 5 the count is 3 or 4.
    LoopsToPlay = UnityEngine.Random.Range(MinLoops, MaxLoops);
    StartCoroutine(this.GetAnimVars());
  }
  public IEnumerator GetAnimVars() {
    // Polls once per frame until the sprite has a current animation, because reading it earlier
    // would dereference null.
    while (this.Sprite.GetCurAnim() == null) {
      yield return null;
    }
    this.FrameCount = this.Sprite.GetCurAnim().GetFrameCount();
    this.AnimDuration = this.Sprite.GetCurAnim().GetLength();
    this.Framerate = this.Sprite.GetCurAnim().framerate;
    // AnimDuration ends up as the length of the named animation, which is how long Animate waits
    // after starting it.
    this.AnimDuration = this.Sprite.GetAnim(this.AnimName).GetLength();
    StartCoroutine(this.Animate());
  }
  public IEnumerator Animate() {
    while (true) {
      // A loop is counted when the playback position drops below the last seen one, meaning the
      // animation wrapped; positions 5, 6, 7, 0 add one loop.
      if (this.Sprite.GetCurAnim().GetCurPosition() < this.LastFrame) {
        this.LoopsPlayed++;
      }
      this.LastFrame = this.Sprite.GetCurAnim().GetCurPosition();
      if (this.LoopsPlayed == this.LoopsToPlay) {
        this.Sprite.PlayAnim(this.AnimName);
        // The coroutine waits out the named animation before resetting the count, so that
        // animation's frames are not counted as loops.
        yield return new WaitForSeconds(this.AnimDuration);
        this.LoopsPlayed = 0;
        this.LoopsToPlay = UnityEngine.Random.Range(this.MinLoops, this.MaxLoops);
      }
      yield return null;
    }
  }
}
/// <summary>
/// Rocks an object around its local z axis to random angles within plus or minus Amount.
/// </summary>
public class Rock : MonoBehaviour {
  public GameObject ObjectToMove;
  public float Amount;
  public float Speed;
  public float StartDelay;
  public float MoveDelay;
  public bool AutoStart = true;
  
  /// <summary>
  /// Unity runs an IEnumerator Start as a coroutine, which lets the optional start delay be
  /// yielded.
  /// </summary>
  public IEnumerator Start () {
    if (this.ObjectToMove == null) {
      this.ObjectToMove = this.gameObject;
    }
    if (this.AutoStart) {
      if (this.StartDelay > 0f) {
        yield return new WaitForSeconds(this.StartDelay);
      }
      this.Animate();
    }
  }
  
  public void Animate() {
    // The oncomplete callback calls Animate again on this object, so rocking repeats with a fresh
    // random angle each time.
    StartCoroutine(iTween.RotateTo(this.ObjectToMove, new Hashtable { {"z", UnityEngine.Random.Range(-this.Amount, this.Amount)}, {"speed", this.Speed}, {"oncomplete", "Animate"}, {"oncompletetarget", this.gameObject}, {"easetype", iTween.EaseType.easeInOutSine}, {"islocal", true}, {"delay", this.MoveDelay} }));
  }
}
public class SimpleRotate : MonoBehaviour {
  public Vector3 Rotation;
  public float Speed;
  public bool RandomDirection;
  
  private int _direction = 1;
  
  public void Start() {
    if (this.RandomDirection) {
      // Picks clockwise or counterclockwise with roughly even odds.
      this._direction = UnityEngine.Random.value > 0.5f ? 1 : -1;
    }
  }
  
  public void Update() {
    // Scaling by deltaTime makes Speed a rate per second rather than per frame.
    this.transform.Rotate(this.Rotation * this.Speed * Time.deltaTime * this._direction);
  }
}
/// <summary>
/// Moves an object back and forth between two points that lie Distance on either side of a center,
/// heading first toward Direction.
/// </summary>
public class Slide : MonoBehaviour {
  public GameObject Sprite;
  public float Distance;
  public float Speed;
  public bool RandomizeStart;
  public InitialDirection Direction;
  public float StartDelay;
  public float MoveDelay;
  public bool AutoStart = true;
  
  private Vector3[] _path;
  private int _pathIndex;
  private SpriteBase[] sprites;
  
  public IEnumerator Start() {
    Vector3 center = Vector3.zero;
    // With no Sprite assigned, the path is centered on this object's current local position; an
    // assigned Sprite swings around its local origin.
    if (this.Sprite == null) {
      this.Sprite = this.gameObject;
      center = this.transform.localPosition;
    }
    if (this.Direction == InitialDirection.Up) {
      this._path = new Vector3[] { new Vector3(0f, this.Distance, 0f) + center, new Vector3(0f, -this.Distance, 0f) + center };
    } else if (this.Direction == InitialDirection.Down) {
      this._path = new Vector3[] { new Vector3(0f, -this.Distance, 0f) + center, new Vector3(0f, this.Distance, 0f) + center };
    } else if (this.Direction == InitialDirection.Left) {
      this._path = new Vector3[] { new Vector3(-this.Distance, 0f, 0f) + center, new Vector3(this.Distance, 0f, 0f) + center };
    } else {
      this._path = new Vector3[] { new Vector3(this.Distance, 0f, 0f) + center, new Vector3(-this.Distance, 0f, 0f) + center };
    }
    this.sprites = this.GetComponentsInChildren<SpriteBase>();
    if (this.AutoStart) {
      if (this.StartDelay > 0f) {
        // With RandomizeStart the delay is any value from 0 to StartDelay, which staggers several
        // sliders.
        yield return new WaitForSeconds(this.RandomizeStart ? UnityEngine.Random.Range(0f, this.StartDelay) : this.StartDelay);
      }
      this.Animate();
    }
  }
  
  public void Animate() {
    Vector3 target = this._path[this._pathIndex];
    // The index alternates 0, 1, 0, … over the two-point path.
    this._pathIndex = (this._pathIndex + 1) % this._path.Length;
    // This hook runs before every tween, including the first, so it fires once per leg.
    this.OnAnimationCompleted();
    // On completion Animate runs again, which continues the back-and-forth motion.
    StartCoroutine(iTween.MoveTo(this.Sprite, new Hashtable { {"position", target}, {"speed", this.Speed}, {"oncomplete", "Animate"}, {"oncompletetarget", this.gameObject}, {"easetype", iTween.EaseType.easeInOutSine}, {"islocal", true}, {"delay", this.MoveDelay}, {"onstart", "OnAnimationStarted"}, {"onstarttarget", this.gameObject} }));
  }
  
  protected virtual void OnAnimationStarted() {
  }
  
  protected virtual void OnAnimationCompleted() {
  }
  public enum InitialDirection {
    Left,
    Right,
    Up,
    Down,
  }
}
/// <summary>
/// Turns the object in discrete steps instead of smoothly.
/// </summary>
public class Spinner : MonoBehaviour {
  public float RotationTime = 1f;
  public int Steps = 4;
  
  private float _time;
  private float _stepTime;
  
  public void Start() {
    // RotationTime 1 and Steps 4 give one 90-degree step every 0.25 seconds.
    this._stepTime = this.RotationTime / Steps;
  }
  
  public void Update() {
    this._time += Time.deltaTime;
    if (this._time >= this._stepTime) {
      this.transform.Rotate(0f, 0f, -360f / Steps);
      // Subtracting the step time keeps the leftover, so steps stay on schedule, but at most one
      // step happens per frame.
      this._time -= this._stepTime;
    }
  }
}
/// <summary>
/// Spawns the prefab in repeating bursts as children of this object.
/// </summary>
public class WaterBreakEmitter : MonoBehaviour {
  public GameObject WaterBreakPrefab;
  
  public void Start() {
    StartCoroutine(this.Emit());
  }
  public IEnumerator Emit() {
    while (true) {
      // Each burst has 1 to 3 instances, because the integer max is excluded.
      int burst = UnityEngine.Random.Range(1, 4);
      for (int i = 0; i < burst; i++) {
        GameObject obj = (GameObject)GameObject.Instantiate(WaterBreakPrefab, transform.position, transform.rotation);
        obj.transform.parent = this.transform;
        obj.transform.localScale = this.transform.localScale;
        yield return new WaitForSeconds(UnityEngine.Random.Range(0.1f, 0.2f));
      }
      // The pause between bursts is longer than the gap between spawns inside a burst.
      yield return new WaitForSeconds(UnityEngine.Random.Range(0.5f, 1f));
    }
  }
}
