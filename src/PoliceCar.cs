/*
 * Drives one reusable police car. The constructor deactivates it, and Active brings it back ahead
 * of the player once a 10-second cooldown since the last Dispose has passed. In the default state
 * it moves through the base Update until it is under 100 units from the player, then switches to
 * overtaking, which steers toward the player's recorded x and checks for crashes with
 * Car.activeCars. A crash flags both cars and pushes this one with a Rigidbody. While the car is
 * inactive or crashed, Update instead eases the speed of crashed cars to zero and disposes them.
 * Its audio follows the active state and LocalDB.soundOff.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

using IceEngine.Interfaces;
using IceEngine.Patterns;
using IceEngine.Utils;

/// <summary>
/// 警车：激活方式循环利用。
/// </summary>
public class PoliceCar : Car
{
	private const byte ST_CHASE = 3;
	private const byte ST_OVERTAKE = 4;
	private const byte ST_OVERHEAD = 5;

    private static float _lastDeactiveTime = 0;	// 上次反激活时间

    private float _keepChaseTime = 0;	// 维持追踪时间
	private Vector3 targetCarPosition;	// 目标位置
	private float deltaX;
	private float overtakeDeltaTime = 0.01f;	// 超车偏移时间

    public PoliceCar(Transform trans) : base(5, trans)
    {
        SetActive(false, true);
    }

    public override void SetActive(bool value, bool recursively = true)
    {
        base.SetActive(value, recursively);
        if (value)
        {
            soundOff = LocalDB.soundOff;
        }
        else
        {
            soundOff = true;
        }
    }
    
    public bool soundOff
    {
        set
        {
            // The car needs an AudioSource. Turning sound on stops any playing clip and plays it
            // again from the start.
            AudioSource audio = transform.GetComponent<AudioSource>();
            if (value)
            {
                audio.Stop();
                audio.enabled = false;
            }
            else
            {
                audio.enabled = true;

                if (audio.isPlaying)
                {
                    audio.Stop();
                }
                audio.Play();
            }
        }
    }
    
	public override byte state
	{
		get
		{
			return base.state;
		}
		set
		{
			// Returning early on an unchanged value keeps repeated assignments from re-rolling the
			// speed or choosing a new turn.
			if (_state == value)
			{
				return;
			}
			switch (value)
			{
                case ST_CHASE:
                    {
                        soundOff = LocalDB.soundOff;
                        Speed = Global.START_CAR_SPEED.z * 1.1f;
                        break;
                    }
                case ST_OVERTAKE:	// 超车
                    {
                        soundOff = LocalDB.soundOff;
                        // The first swerve goes left or right with equal odds; Update then steers
                        // toward the player.
                        if (UnityEngine.Random.Range(0f, 1f) < 0.5f)
                        {
                            Turn(TURN_DIR.LEFT);
                        }
                        else
                        {
                            Turn(TURN_DIR.RIGHT);
                        }
                        break;
                    }
                case ST_OVERHEAD:
                    {
                        Turn(TURN_DIR.NORMAL);
                        break;
                    }
                // Only states other than the three police states reach base.state, after a new
                // random speed. Those three are stored only through _state below.
                default:
                    {
                        Speed = UnityEngine.Random.Range(Global.NPC_CAR_SPEED[0], Global.NPC_CAR_SPEED[1]);
                        base.state = value;
                        break;
                    }
			}
			_state = value;
		}
	}
	
	protected override void Update()
	{
		if (!active || IsCollider)
		{
			// Walks backwards so RemoveAt does not skip entries. Each pass has its own car, so each
			// tween's completion disposes the car it slowed.
			for (int i = Car.activeCars.Count - 1; i >= 0; i--)
			{
				Car car = Car.activeCars[i];
				if (car == null || car.transform == null)
				{
					Car.activeCars.RemoveAt(i);
					continue;
				}

				if (car.IsCollider)
				{
					// Speed eases to 0 over 0.5 seconds, and then the car is disposed and removed
					// from Car.activeCars.
					Go.to(car, 0.5f, new GoTweenConfig().floatProp("Speed", 0).onComplete((c) =>
					{
						car.Dispose();
						Car.activeCars.Remove(car);
					}));
				}
			}
			return;
		}
		
		Transform playerTrans = Game.Instance.mycarTrans;
		// A positive deltaZ means the police car is ahead of the player.
		float deltaZ = GetZ() - playerTrans.position.z;	// 相对player的Z坐标
        Vector3 pos = transform.position;
		switch (_state)	// 判断目前状态
		{
			default:	// 追踪比较复杂的地方
			{
				if (deltaZ < 100)
				{
					// The player's position at this moment becomes a fixed steering target for the
					// whole overtake.
					targetCarPosition = playerTrans.position;
					// 切换状态，警车为玩家超车
					state = ST_OVERTAKE;
				}
				base.Update();
				break;
			}
			case ST_OVERTAKE:
			{
				// Steps run on a 0.01-second timer rather than every frame. Each step closes a
				// tenth of the sideways gap: a gap of 2 moves 0.2, then 0.18. Within 0.05 the car
				// straightens. Movement in z uses only the current frame's deltaTime.
				if (overtakeDeltaTime <= 0)
				{
					overtakeDeltaTime = 0.01f;
					deltaX = (GetX() - targetCarPosition.x);	// 警车与玩家相聚的横向距离
					if (deltaX > 0.05f)
					{
						pos.x -= Mathf.Abs(deltaX/10.0f);
						Turn(TURN_DIR.LEFT);
					}
					else if (deltaX < -0.05f)
					{
						pos.x += Mathf.Abs(deltaX/10.0f);
						Turn(TURN_DIR.RIGHT);
					}
					else 
					{
						Turn(TURN_DIR.NORMAL);
					}
					// 默认移动
					Speed = Global.START_CAR_SPEED.z * 0.5f;
					CheckCollision();
					pos.z += Speed * Time.deltaTime;
					transform.position = pos;
				}
				else
				{
					overtakeDeltaTime -= Time.deltaTime;
				}
				break;
			}
		}
	}
	
	private void CheckCollision()
	{
    	Car car = null;
    	for (int i = Car.activeCars.Count - 1; i >= 0; i--)
    	{
    		car = Car.activeCars[i];
			if (car == null || car.transform == null)
			{
				Car.activeCars.RemoveAt(i);
			}
			else if (car != this)
    		{
    			// On the first overlap, both cars stop and are flagged, and the other car gets a
    			// rigidbody. This car is pushed along its local z, +12 if turned right and
    			// otherwise -12, with a random yaw torque. The break allows one crash per check.
    			if (car.collider.bounds.Intersects(this.collider.bounds))
    			{
					Facade.Instance.SendNotification(UIMediator.PLAY_SOUND, Global.AU_GAME.collision);
    				IsCollider = true;
    				Speed = 0;

    				car.IsCollider = true;
    				car.Speed = 0;
    				Car.AddRigidOnCar(car);
    				Rigidbody rigidBody = transform.GetComponent<Rigidbody>();
    				if (rigidBody == null)
    				{
    					rigidBody = transform.gameObject.AddComponent<Rigidbody>();
    				}
    				rigidBody.AddRelativeForce(new Vector3(0, 0, dir == TURN_DIR.RIGHT ? 12 : -12));
    				rigidBody.AddTorque(new Vector3(0, UnityEngine.Random.Range(0, 360), 0));
    				break;
    			}
    		}
    	}
	}

	public void Active()
	{
		if ((Time.time - _lastDeactiveTime < 10) || active)
		{
			return;
		}

		// Setting _state directly skips the state setter's side effects. Placement matches
		// NpcCar.GenerateNpcCars.
		_state = 0;
		SetActive(true, true);
		Speed = UnityEngine.Random.Range(Global.NPC_CAR_SPEED[0], Global.NPC_CAR_SPEED[1]);
		SetX(Global.RANDOM_OBJ_POSX[UnityEngine.Random.Range(0, Global.RANDOM_OBJ_POSX.Length)], false);

		SetY(originPosY[transform.name], false);

		float carPlayerZ = Game.Instance.mycarTrans.position.z + 100f;
		SetZ(carPlayerZ + UnityEngine.Random.Range(Global.NPC_CAR_SPACE[0], Global.NPC_CAR_SPACE[1]), false);
	}

	public override void Dispose()
	{
		if (transform)
		{
			isOvertaked = false;
			IsCollider = false;
			_state = 0;
			// Crash flags and any Rigidbody are cleared so the reused car starts without crash
			// physics. The time recorded here is where Active's 10-second cooldown starts.
			_lastDeactiveTime = Time.time;
			Rigidbody rigidBody = transform.GetComponent<Rigidbody>();
			if (rigidBody != null)
			{
				GameObject.Destroy(rigidBody);
			}
			SetActive(false, true);
		}
	}
}
