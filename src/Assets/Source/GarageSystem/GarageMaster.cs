/*
 * Keeps one garage car on show at this object's place. Start shows slot 0, and each onCarSwitch
 * from UiMaster moves the selection by the boxed direction. Each switch destroys the old copy
 * before instantiating the new slot's prefab. Subscription follows enable and disable, so only an
 * enabled master switches cars.
 */
using Assets.Source.DataControl.VehiclesData;
using Assets.Source.GarageSystem.Components;
using Assets.Source.UI.Master;
using Assets.Source.Utilities;
using UnityEngine;

namespace Assets.Source.GarageSystem
{
    /// <summary> Shows the selected car in the garage, at this object's place </summary>
    public class GarageMaster : MonoBehaviour, IMessaging
    {
        public GarageCar shownCar;

        private int _selectedCar;

        public void OnEnable()
        {
            subscribe();
        }

        public void OnDisable()
        {
            unsubscribe();
        }

        public void Start()
        {
            showCar(0);
        }

        /// <summary> Moves the selection by the direction, wrapping round the cars </summary>
        private void switchCar(object dir)
        {
            int carsCount = CarsResourcesContainer.instance.carDataSlots.Length;
            // Adding carsCount keeps the sum non-negative for a step of -1: with three cars, 0 - 1
            // + 3 = 2 and 2 + 1 + 3 = 6 wraps to 0; dir must box an int, since the cast unboxes
            // it.
            showCar((_selectedCar + (int)dir + carsCount) % carsCount);
        }

        private void showCar(int index)
        {
            _selectedCar = index;
            if (shownCar != null) Destroy(shownCar.gameObject);
            shownCar = Instantiate(CarsResourcesContainer.instance.carDataSlots[index].carObject.garageCarPrefab, transform.position, transform.rotation);
        }

        public void subscribe()
        {
            UiMaster.onCarSwitch += switchCar;
        }

        public void unsubscribe()
        {
            UiMaster.onCarSwitch -= switchCar;
        }
    }
}
