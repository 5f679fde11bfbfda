/*
 * Moves one traffic car relative to tiles that scroll at GameDataContainer.tilesMoveSpeed. While
 * RaceMaster reports the game on, each Update shifts the car along world Z by the gap between tile
 * speed and its own raw speed, eases its X toward a chosen spawn point's X, and brakes or
 * accelerates from front and back raycasts. On a randomized timer it moves to an adjacent spawn
 * point of the same direction, but only when the nearby overlap check is clear. setSpawnReference
 * supplies the starting lane and direction; until it runs, X is held at 0. A trigger contact with
 * the player or another traffic car starts the hit or accident sequence.
 */
using Assets.Source.DataControl.GameData;
using Assets.Source.DataControl.Components;
using Assets.Source.Vehicles.Base;
using Assets.Source.Game.Race;
using System.Collections.Generic;
using UnityEngine;
using TrafficRacerUtility;
using System.Linq;
using System.Collections;
using Assets.Source.Utilities;

namespace Assets.Source.Vehicles.TrafficCars
{
    /// <summary>
    /// Parameterless signature shared by the static onAccident and onHit events.
    /// </summary>
    public delegate void onTrafficCar();

    /// <summary>
    /// initializeTrafficCar configures both required components: the box collider becomes a
    /// trigger, and the body loses gravity and has Y position and all rotation frozen.
    /// </summary>
    [RequireComponent(typeof(BoxCollider))]
    [RequireComponent(typeof(Rigidbody))]
    public class TrafficCar : CustomMono
    {
        [Header("Mesh components")]
        public GameObject meshesRootObject;
        [Header("Wheels")]
        public List<Vehicles.Components.WheelObject> wheels = new List<Vehicles.Components.WheelObject>();
        /// <summary>
        /// When true, the starting raw speed is multiplied by a random factor between 0.9 and 1.1.
        /// </summary>
        public bool isDrivingSpeedRandom = false;
        /// <summary>
        /// Only affects back-driving cars: true adds the full raw speed to the tile speed, false
        /// adds half of it.
        /// </summary>
        public bool useSameSpeedForBackDrive = false;

        [Header("Parameters")]
        public float drivingSpeed = 60f;
        /// <summary>
        /// Length of the front and back obstacle rays.
        /// </summary>
        public float frontBackRaysDistance = 12.5f;
        /// <summary>
        /// Raw speed removed per second while braking; accelIntensity is the raw speed regained per
        /// second.
        /// </summary>
        public float brakingIntensity = 30f;
        public float accelIntensity = 5.0f;
        /// <summary>
        /// Seconds between lane change attempts. Each expiry multiplies this by a random 0.5 to
        /// 1.5, so the interval drifts from its inspector value over time.
        /// </summary>
        public float laneChangeCounterMax = 20.0f;
        [ShowOnly]
        public bool isCarAlive = true;

        [Header("Systems")]
        public GameObject overtakeModule;
        public GameObject carBrakeLights;
        public GameObject carLeftTurnLight;
        public GameObject carRightTurnLight;

        /// <summary>
        /// Static, so shared by every traffic car; onHit is raised only on a soft player hit
        /// against a live car.
        /// </summary>
        public static event onTrafficCar onAccident;
        public static event onTrafficCar onHit;


        private BasePlayerCar playerCarReference;
        private List<Transform> trafficSpawnPoints = new List<Transform>();
        /// <summary>
        /// _guidedDirection is the eased point whose X the car sits at, _newGuidedDirection is the
        /// lane target, and _velocityVecGuidedDir is SmoothDamp's running velocity.
        /// </summary>
        private Vector3 _guidedDirection = Vector3.zero;
        private Vector3 _newGuidedDirection = Vector3.zero;
        private Vector3 _velocityVecGuidedDir = Vector3.zero;
        /// <summary>
        /// Reused buffer for writing the constrained position each frame.
        /// </summary>
        private Vector3 _restrictedMotionPos = Vector3.zero;
        /// <summary>
        /// SmoothDamp smooth time in seconds.
        /// </summary>
        private float _smoothLaneChangeTime = 1.5f;
        /// <summary>
        /// Set to a 180° yaw in initializeTrafficCar and applied to back-driving cars.
        /// </summary>
        private Vector3 _backDriveRotationDir = Vector2.zero;
        private Vector3 _translationDirection = Vector3.zero;
        private Vector3 _rayOrigin = Vector3.zero;
        private Vector3 _rayFrontDirection = Vector3.zero;
        private Vector3 _rayBackDirection = Vector3.zero;
        private bool _isBraking = false;
        private bool _isObstacleInFront = false;
        private bool _isObstacleBehind = false;
        /// <summary>
        /// True while the eased X has not yet reached the lane target; while true, no new lane
        /// change starts.
        /// </summary>
        public bool _isChangingLane = false;
        /// <summary>
        /// Spawn point of the current target lane; getNextGuideTransform advances it by ref.
        /// </summary>
        private Transform _lastPointReference;
        /// <summary>
        /// Holds -1 or 1 after a lane choice and picks the left or right turn light to blink.
        /// </summary>
        private int _laneChangeDirection;
        private float _currentRawDrivingSpeed;
        public float CurrentRawDrivingSpeed {
            get { return _currentRawDrivingSpeed; }
            private set { _currentRawDrivingSpeed= value; }
        }
        /// <summary>
        /// World Z speed per second for this frame; it is also handed to the player car on a hit.
        /// </summary>
        private float _movingPosValue;
        private float _tileMoveSpeed;
        /// <summary>
        /// Upper bound that acceleration climbs back to.
        /// </summary>
        private float _initialRawDrivingSpeed;
        public bool _isDrivingBack;
        /// <summary>
        /// With a value of 2, the obstacle rays run on every second Update while the car is alive.
        /// </summary>
        private ushort _counterMax = 2;
        private ushort _counter;
        /// <summary>
        /// Result of isSurroundingClearCheck from the current frame.
        /// </summary>
        public bool IsSurroundingFree;
        private Ray _ray;
        private float _laneChangeCounter;
        private float _playerSpeed;
        private Collider[] inRange;

        public void Awake()
        {
            // Unity calls Awake before Start, so initializeCustomMono completes before
            // initializeTrafficCar runs.
            initializeCustomMono();
        }

        public void Start()
        {
            initializeReferences();
            initializeTrafficCar();
        }

        public void Update()
        {
            if (RaceMaster.instance.IsGameOn)
            {
                // Order matters: the car moves with last frame's speed before that speed is
                // updated, and limitiedUpdate reads the IsSurroundingFree value computed just
                // before it. Nothing moves while the game is off.
                spinWheels();
                updateStraightMotion();
                updateCurrentRawDrivingSpeed(ref _currentRawDrivingSpeed);
                updateCarLights();
                updateGuidedMotion();
                updateSideValues();
                IsSurroundingFree = isSurroundingClearCheck();
                limitiedUpdate();
            }
        }

        /// <summary>
        /// Fires because Start makes the collider a trigger.
        /// </summary>
        public void OnTriggerEnter(Collider other) { handlePlayerCollision(other); }

        public void OnDrawGizmos() { debugDrawGizmos(); }

        /// <summary> Set last passed spawn point reference for bots behaviors to work properly </summary>
        public void setSpawnReference(Transform spawnPoint)
        {
            // The spawn point's childObject direction decides back driving. The guided and target
            // points both start at the spawn position, so no easing begins until a lane change
            // sets a new target.
            _isDrivingBack = spawnPoint.GetComponent<Game.Components.Base.BaseSpawnPoint>().childObject.direction == Game.Components.Base.BaseSpawnPoint.DIRECTION.BACK;
            _lastPointReference = spawnPoint;
            _guidedDirection = _lastPointReference.position;
            _newGuidedDirection = _guidedDirection;
        }

        /// <summary> Initialize scripts or object references </summary>
        private void initializeReferences()
        {
            // Only logs; initialization carries on either way.
            if (carBrakeLights == null) { Debug.LogError("Car lights array is null"); }
            if (carLeftTurnLight == null || carRightTurnLight == null) { Debug.LogError("Car turn lights are null"); }
        }

        /// <summary> Initialize general traffic car parameters </summary>
        private void initializeTrafficCar()
        {
            // Turns all systems on; the turn lights are switched off below, leaving the overtake
            // module and brake lights on until updateCarLights takes over.
            setSystems(true);

            playerCarReference = RaceMaster.instance.playerCarReference;
            // If the multiplier were 2.5, a drivingSpeed of 60 would give a raw speed of 24, which
            // the ×2.5 in updateStraightMotion maps back to 60.
            CurrentRawDrivingSpeed = drivingSpeed / GameDataContainer.instance.rawToRealSpeedMultiplier;
            if (isDrivingSpeedRandom)
            {
                CurrentRawDrivingSpeed *= UnityEngine.Random.Range(0.9f, 1.1f);
            }
            _initialRawDrivingSpeed = CurrentRawDrivingSpeed;
            carLeftTurnLight.SetActive(false);
            carRightTurnLight.SetActive(false);

            _restrictedMotionPos = Vector3.zero;
            // Ray directions are taken once from the car's forward at Start; detectObstacles
            // negates them for back-driving cars instead of recomputing them.
            _rayOrigin = cTransform.position;
            _rayFrontDirection = cTransform.forward;
            _rayBackDirection = -_rayFrontDirection;
            _backDriveRotationDir = new Vector3(0f, 180f, 0f);
            // The trigger collider makes contacts arrive in OnTriggerEnter. With gravity off and Y
            // position and all rotations frozen, only this script's transform writes move the car.
            cBoxCollider.isTrigger = true;
            cRigidBody.useGravity = false;
            cRigidBody.constraints = RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ;
            // Both timers start full, so the first obstacle check comes on the second frame and
            // the first lane change after laneChangeCounterMax seconds.
            _counter = _counterMax;
            _laneChangeCounter = laneChangeCounterMax;

            // Only a non-empty master list replaces the car's own list.
            if (TrafficMaster.instance.spawnPoints.Count != 0) { trafficSpawnPoints = TrafficMaster.instance.spawnPoints; }
        }

        /// <summary> Update car position and forward movement </summary>
        private void updateGuidedMotion()
        {
            // X comes from the eased point, while Y and Z come from the transform, so this method
            // only moves the car sideways; Z is left to updateStraightMotion.
            _restrictedMotionPos.x = _guidedDirection.x;
            _restrictedMotionPos.z = cTransform.position.z;
            _restrictedMotionPos.y = cTransform.position.y;
            cTransform.position = _restrictedMotionPos;
            // SmoothDamp with a 1.5 s smooth time eases X toward the new lane; once X is within
            // 0.001 units, the lane change counts as finished.
            if (Vector3.Distance(_guidedDirection, _newGuidedDirection) > 0.001f)
            {
                _guidedDirection = Vector3.SmoothDamp(_guidedDirection, _newGuidedDirection, ref _velocityVecGuidedDir, _smoothLaneChangeTime);
                _isChangingLane = true;
            }
            else
            {
                _isChangingLane = false;
            }
        }

        /// <summary> Update forward movement </summary>
        private void updateStraightMotion()
        {
            // Forward cars travel at the tile speed minus their own speed, back-driving cars at
            // the tile speed plus it. Example: a tile speed of 30 and a raw speed of 20 give 10
            // forward, and 50 back with useSameSpeedForBackDrive or 40 without it.
            if (!_isDrivingBack)
            {
                _tileMoveSpeed = GameDataContainer.instance.tilesMoveSpeed;
                _movingPosValue = _tileMoveSpeed - CurrentRawDrivingSpeed;
            }
            else
            {
                _tileMoveSpeed = GameDataContainer.instance.tilesMoveSpeed;
                _movingPosValue = useSameSpeedForBackDrive ? _tileMoveSpeed + CurrentRawDrivingSpeed : _tileMoveSpeed + CurrentRawDrivingSpeed/ 2f;
            }
            if (!_isDrivingBack)
            {
                _translationDirection.x = 0f;
                _translationDirection.y = 0f;
                // Both directions move toward −Z in world space; a forward car faster than the
                // tiles gets a negative value and moves toward +Z instead.
                _translationDirection.z = -(_movingPosValue) * Time.deltaTime;
                cTransform.Translate(_translationDirection, Space.World);
                // Rescaled by 2.5 so it matches _playerSpeed in handlePlayerCollision.
                drivingSpeed = _currentRawDrivingSpeed * 2.5f;
                cTransform.rotation = Quaternion.Euler(Vector3.zero);
            }
            else
            {
                _translationDirection.x = 0f;
                _translationDirection.y = 0f;
                _translationDirection.z = -(_movingPosValue) * Time.deltaTime;
                cTransform.Translate(_translationDirection, Space.World);
                drivingSpeed = _currentRawDrivingSpeed * 2.5f;
                // Back-driving cars differ only in being yawed 180°; their translation stays in
                // world space.
                cTransform.rotation = Quaternion.Euler(_backDriveRotationDir);
            }
        }

        /// <summary> Update that shouldn't be updated on each frame </summary>
        private void limitiedUpdate()
        {
            // Obstacle checks and lane changes stop once the car is dead.
            if (isCarAlive)
            {
                // The ushort counter goes 2, 1, 0; detectObstacles runs on the frame it reaches 0,
                // and the counter then resets to 2.
                _counter--;
                if (_counter <= 0)
                {
                    detectObstacles();
                    _counter = _counterMax;
                }
                _laneChangeCounter -= Time.deltaTime;
                // When the timer expires, a lane change happens only if no lane easing is under
                // way and the surroundings are clear; the timer resets either way.
                if (_laneChangeCounter <= 0f)
                {
                    if (!_isChangingLane && IsSurroundingFree)
                    {
                        _newGuidedDirection = getNextGuideTransform(trafficSpawnPoints, ref _lastPointReference, ref _laneChangeDirection).position;
                        // Four toggles at 0.5 s blink the chosen side's light twice over 2 s.
                        StartCoroutine(blinkTurnLights(4, _laneChangeDirection));
                    }
                    _laneChangeCounter = laneChangeCounterMax;
                    // The timer is reset before the max is rescaled, so the new random max applies
                    // from the following interval. Example: a max of 20 expires, the timer
                    // restarts at 20, and a factor of 1.2 makes the next interval 24.
                    laneChangeCounterMax *= UnityEngine.Random.Range(.5f, 1.5f);
                }
            }
        }

        /// <summary> Wheels movement controll </summary>
        private void spinWheels()
        { wheels.ForEach(wo => { wo.spinWheel(_currentRawDrivingSpeed); }); }

        /// <summary> Handle raw speed controlls for braking and accelerating </summary>
        private void updateCurrentRawDrivingSpeed(ref float value)
        {
            // The rules run in order and later ones win. An obstacle ahead or a dead car sets
            // braking; an obstacle behind clears it while speed is at or under the initial speed;
            // no obstacles on a live car clears it. Otherwise the previous state stays. Example:
            // obstacles both ahead and behind at speed 20, with an initial speed of 24, end with
            // no braking.
            if (_isObstacleInFront || !isCarAlive) { _isBraking = true; }
            if (_isObstacleBehind && value <= _initialRawDrivingSpeed) { _isBraking = false; }
            if (!_isObstacleInFront && !_isObstacleBehind && isCarAlive) { _isBraking = false; }
            // Each step is applied whole, so speed can dip just below 0 or rise just past the
            // initial speed by one frame's change; a brakingIntensity of 30 at 0.02 s per frame
            // removes 0.6.
            if (_isBraking && value > 0f) { value -= Time.deltaTime * brakingIntensity; }
            if (!_isBraking && value <= _initialRawDrivingSpeed) { value += Time.deltaTime * accelIntensity; }
        }

        /// <summary> Car lights behavious controll </summary>
        private void updateCarLights()
        {
            // Once the car is dead, blinkCar and setSystems control the lights.
            if (isCarAlive)
            {
                if (_isBraking)
                {
                    // SetActive is called only when the state changes.
                    if (!carBrakeLights.activeSelf) { carBrakeLights.SetActive(true); }
                }
                else { if (carBrakeLights.activeSelf) { carBrakeLights.SetActive(false); } }
            }
        }

        private void updateSideValues()
        {
            // Uses the same ×2.5 scale as drivingSpeed, so the two can be compared directly.
            _playerSpeed = playerCarReference.RawDrivingSpeed * 2.5f;
        }

        /// <summary> Create raycasts and redirect them in the needed direction for acceleration and deceleration checks </summary>
        private void detectObstacles()
        {
            RaycastHit hit;
            // Rays start 1 unit above the car's pivot and only consider the traffic and player
            // layers.
            _rayOrigin = new Vector3(cTransform.position.x, cTransform.position.y + 1f, cTransform.position.z);
            if (!_isDrivingBack)
            {
                // Unity's Ray normalizes its direction, so the distance factor here has no effect;
                // the ray length comes from the Raycast distance argument.
                _ray = new Ray(_rayOrigin, _rayFrontDirection * frontBackRaysDistance);
                if (Physics.Raycast(_ray, out hit, frontBackRaysDistance, Constants.LAYER_TRAFFIC_MASK | Constants.LAYER_PLAYER_MASK))
                {
                    _isObstacleInFront = true;
                    Debug.DrawRay(_ray.origin, _ray.direction * frontBackRaysDistance, Color.red);
                }
                else { _isObstacleInFront = false; }
                _ray = new Ray(_rayOrigin, _rayBackDirection * frontBackRaysDistance);
                if (Physics.Raycast(_ray, out hit, frontBackRaysDistance, Constants.LAYER_TRAFFIC_MASK | Constants.LAYER_PLAYER_MASK))
                {
                    _isObstacleBehind = true;
                    Debug.DrawRay(_ray.origin, _ray.direction * frontBackRaysDistance, Color.red);
                }
                else { _isObstacleBehind = false; }
                // DrawRay lines show only in the editor's Scene view.
                Debug.DrawRay(_ray.origin, _rayFrontDirection * frontBackRaysDistance, Color.green);
                Debug.DrawRay(_ray.origin, _rayBackDirection * frontBackRaysDistance, Color.yellow);
            }
            else
            {
                // Back-driving cars flip both Start-time directions, so the front ray still points
                // in their direction of travel.
                _ray = new Ray(_rayOrigin, _rayFrontDirection * frontBackRaysDistance * -1f);
                if (Physics.Raycast(_ray, out hit, frontBackRaysDistance, Constants.LAYER_TRAFFIC_MASK | Constants.LAYER_PLAYER_MASK))
                {
                    _isObstacleInFront = true;
                    Debug.DrawRay(_ray.origin, _ray.direction * frontBackRaysDistance, Color.red);
                }
                else { _isObstacleInFront = false; }
                _ray = new Ray(_rayOrigin, _rayBackDirection * frontBackRaysDistance * -1f);
                if (Physics.Raycast(_ray, out hit, frontBackRaysDistance, Constants.LAYER_TRAFFIC_MASK | Constants.LAYER_PLAYER_MASK))
                {
                    _isObstacleBehind = true;
                    Debug.DrawRay(_ray.origin, _ray.direction * frontBackRaysDistance, Color.red);
                }
                else { _isObstacleBehind = false; }
                Debug.DrawRay(_ray.origin, _rayFrontDirection * frontBackRaysDistance * -1f, Color.green);
                Debug.DrawRay(_ray.origin, _rayBackDirection * frontBackRaysDistance * -1f, Color.yellow);

            }
        }

        /// <summary> Calculate nearest spawn point position to the current point position to a certain direction every x seconds to make lane changes possible </summary>
        private Transform getNextGuideTransform(List<Transform> trafficSpawnPoints, ref Transform lastSpawnPoint, ref int direction)
        {
            // A new list is built on each call from spawn points of the car's own direction, found
            // by their ForwardSpawnPoint or BackSpawnPoint components; list order is treated as
            // lane order.
            List<Transform> permittedSpawnPoints = new List<Transform>();
            if (!_isDrivingBack)
            {
                trafficSpawnPoints.ForEach(tsp =>
                {
                    if (tsp.GetComponent<Game.Components.ForwardSpawnPoint>())
                    {
                        permittedSpawnPoints.Add(tsp);
                    }
                });
            }
            else
            {
                trafficSpawnPoints.ForEach(tsp =>
                {
                    if (tsp.GetComponent<Game.Components.BackSpawnPoint>())
                    {
                        permittedSpawnPoints.Add(tsp);
                    }
                });
            }
            int currentLane = 0;
            int actualLane = 0;
            int targetLane = 0;
            int finalIndex = permittedSpawnPoints.Count - 1;
            // If the last point is missing from the list, currentLane stays 0 and the car heads
            // for index 1.
            if (permittedSpawnPoints.Contains(lastSpawnPoint))
            {
                currentLane = permittedSpawnPoints.IndexOf(lastSpawnPoint);
            }
            else { Debug.Log("List doesn't contain targeted element"); }
            // Needs at least two permitted points. Edge lanes can only move inward, while middle
            // lanes add HelperMethods.getRandomSign's result to the index. Example: four points
            // with the last at index 3 choose index 2 and direction -1.
            if (currentLane == 0)
            {
                actualLane = 1;
                direction = 1;
                // Writing through ref moves the car's lane reference, so the next call starts from
                // the new lane.
                lastSpawnPoint = permittedSpawnPoints[actualLane];
                return lastSpawnPoint;
            }
            else if (currentLane == finalIndex)
            {
                actualLane = currentLane - 1;
                direction = -1;
                lastSpawnPoint = permittedSpawnPoints[actualLane];
                return lastSpawnPoint;
            }
            else
            {
                targetLane = HelperMethods.getRandomSign();
                actualLane = currentLane + targetLane;
                direction = targetLane;
                lastSpawnPoint = permittedSpawnPoints[actualLane];
                return lastSpawnPoint;
            }
        }

        /// <summary>
        /// Counts player and traffic colliders within 15 units of the car. Two or more give false;
        /// zero or one give true, whether or not the single collider is this car's own.
        /// </summary>
        private bool isSurroundingClearCheck()
        {
            inRange = Physics.OverlapSphere(cTransform.position, Constants.OVERLAP_SPHERE_RADIUS_15, Constants.COLLISION_LAYER_MASK);
            if (inRange.Length == 1)
            {
                int objectsInRange = inRange.ToList().Where(c => c.gameObject == cGameObject).ToList().Count;
                if (objectsInRange == 1) { return true; }
            }
            else if (inRange.Length > 1) { return false; }
            return true;
        }

        private void debugDrawGizmos()
        {
        }

        /// <summary>
        /// Runs 0.5 s after a soft hit: it tells the player car to resume and places it at (0, 0,
        /// 10).
        /// </summary>
        private void resumeAfterHit()
        {
            playerCarReference.initializeHitAccidentResume();
            TrafficMaster.instance.playerCarReference.transform.position = new Vector3(0, 0, 10f);
        }

        /// <summary>
        /// Runs 0.5 s after a hard hit.
        /// </summary>
        private void enableCrash()
        {
            Secondchance.instance.CrashEnable();
        }

        /// <summary> When players car hit the traffic car, set the onHit event and inform the TrafficMaster to handle the reset </summary>
        private void handlePlayerCollision(Collider other)
        {
            // Speeds are compared in the ×2.5 scale. Example: a player raw speed of 40 gives 100
            // against a drivingSpeed of 60, a difference of 40; if that exceeds
            // allowedMaximumOfSpeedDifference, or the car drives back, the hard branch runs.
            if (other.tag == Constants.TAG_PLAYER)
            {
                float speedDiff = Mathf.Abs(_playerSpeed - drivingSpeed);
                if (speedDiff > GameDataContainer.instance.allowedMaximumOfSpeedDifference || _isDrivingBack == true)
                {
                    // Hard hit: the tile speed drops to 10 and the crash is enabled after 0.5 s.
                    // This branch does not check isCarAlive and leaves the traffic car alive.
                    GameDataContainer.instance.tilesMoveSpeed = 10f;
                    playerCarReference.initializeHitAccident(_movingPosValue);
                    Invoke(nameof(enableCrash), 0.5f);
                }
                else
                {
                    // Soft hit on a live car: raise onHit, start the accident sequence, switch
                    // systems off, slow the tiles to 10, hand the hit to the player, and resume
                    // the player after 0.5 s.
                    if (isCarAlive)
                    {
                        sendHit();
                        StartCoroutine(handleAccident(false));
                        setSystems(false);
                        GameDataContainer.instance.tilesMoveSpeed = 10f;
                        playerCarReference.initializeHitAccident(_movingPosValue);
                        Invoke(nameof(resumeAfterHit), 0.5f);
                        // Marking the car dead makes its later triggers skip this branch.
                        isCarAlive = false;
                        Debug.Log("Enter2");
                    }
                }
            }
            // Traffic contact only disables this car and starts its accident sequence; no event is
            // raised.
            if (other.tag == Constants.TAG_TRAFFIC_CAR)
            {
                if (isCarAlive)
                {
                    StartCoroutine(handleAccident(false));
                    setSystems(false);
                    isCarAlive = false;
                    Debug.Log("Enter3");
                }
            }
        }

        /// <summary> Invoke onAccident event which is subscribed by TrafficMaster </summary>
        private void sendAccident()
        {
            if (onAccident != null) { onAccident(); }
            else { Debug.LogWarning("No listeners found for event 'onAccident'"); }
        }

        /// <summary> Invoke onHit event which is subscribed by TrafficMaster </summary>
        private void sendHit()
        {
            // Warns instead of throwing when nobody listens.
            if (onHit != null) { onHit(); }
            else { Debug.LogWarning("No listeners found for event 'onHit'"); }
        }

        /// <summary> Turn on or of car systems </summary>
        private void setSystems(bool isOn)
        {
            overtakeModule.SetActive(isOn);
            carBrakeLights.SetActive(isOn);
            carLeftTurnLight.SetActive(isOn);
            carRightTurnLight.SetActive(isOn);
        }

        private IEnumerator handleAccident(bool isGameOver)
        {
            // isGameOver is false in every call here, so the body always blinks: 8 toggles at 0.25
            // s take 2 s and end with systems on. The turn lights blink for 4 s, longer than the 3
            // s wait before TrafficMaster.resetCar.
            if (!isGameOver) { StartCoroutine(blinkCar(8)); }
            StartCoroutine(blinkTurnLights(8, -1));
            StartCoroutine(blinkTurnLights(8, 1));
            yield return new WaitForSeconds(3f);
            TrafficMaster.instance.resetCar(cGameObject);
        }

        /// <summary> Animate car on accident by turning on and off lights </summary>
        private IEnumerator blinkCar(int amount)
        {
            bool isOn = false;
            while (amount > 0)
            {
                setSystems(isOn);
                isOn = !isOn;
                amount--;
                yield return new WaitForSeconds(.25f);
            }
        }

        /// <summary> Animate turns lights after acident or lane changes </summary>
        private IEnumerator blinkTurnLights(int amountOfBlinks, int side)
        {
            // The light starts on and toggles amountOfBlinks times at 0.5 s intervals, then turns
            // off. -1 drives the left light and 1 the right; other values only wait a frame.
            bool isOn = true;
            if (side == -1)
            {
                while (amountOfBlinks > 0)
                {
                    carLeftTurnLight.SetActive(isOn);
                    isOn = !isOn;
                    amountOfBlinks--;
                    yield return new WaitForSeconds(.5f);
                }
                carLeftTurnLight.SetActive(false);
            }
            if (side == 1)
            {
                while (amountOfBlinks > 0)
                {
                    carRightTurnLight.SetActive(isOn);
                    isOn = !isOn;
                    amountOfBlinks--;
                    yield return new WaitForSeconds(.5f);
                }
                carRightTurnLight.SetActive(false);
            }
            else { yield return null; }
        }
    }
}
