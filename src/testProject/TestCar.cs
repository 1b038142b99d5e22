/*
 * Unity component that holds two private CarBase references and an empty constructor.
 */
using UnityEngine;

public class TestCar : MonoBehaviour {

	CarBase mcar;
	CarBase mEn;

    public TestCar() {
    }
}
