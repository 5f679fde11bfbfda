/*
 * Places traffic cars at lane spawn points in turn. Start resets every listed car, and each later
 * resetCar call takes the next point, wrapping after the last one. A reset moves the car to the
 * point, marks it alive and passes the point to the car's setSpawnReference. Each car object must
 * carry a TrafficCar component.
 */
using System.Collections.Generic;
using Assets.Source.Vehicles.Base;
using UnityEngine;

namespace Assets.Source.Vehicles.TrafficCars
{
    public class TrafficMaster : MonoBehaviour
    {
        public static TrafficMaster instance;

        [Header("Lanes' spawn points in lane order")]
        public List<Transform> spawnPoints = new List<Transform>();
        public List<TrafficCar> trafficCars = new List<TrafficCar>();
        public BasePlayerCar playerCarReference;

        private int _nextSpawnPoint;

        public void Awake()
        {
            instance = this;
        }

        public void Start()
        {
            trafficCars.ForEach(car => resetCar(car.gameObject));
        }

        /// <summary> Put the car, alive again, at the next spawn point in turn, driving that lane's way </summary>
        public void resetCar(GameObject car)
        {
            Transform spawnPoint = spawnPoints[_nextSpawnPoint];
            // With four points, _nextSpawnPoint runs 0, 1, 2, 3, 0; an empty list makes the
            // indexing on the line above throw before this line is reached.
            _nextSpawnPoint = (_nextSpawnPoint + 1) % spawnPoints.Count;
            car.transform.position = spawnPoint.position;
            TrafficCar trafficCar = car.GetComponent<TrafficCar>();
            trafficCar.isCarAlive = true;
            trafficCar.setSpawnReference(spawnPoint);
        }
    }
}
