/// <summary>
/// The car chase camera: the follow camera of HelicopterCamera (playerCar, distance, height) on a car.
/// </summary>
public class CarCamera : HelicopterCamera {}
