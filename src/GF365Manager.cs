/*
 * Declares an empty MonoBehaviour component with no fields or methods.
 */
using Revolt3;
using static Revolt3.Constants;
using System.Security.Cryptography;
using UnityEngine;
using UISystem;
using UnityEngine.Networking;

public class GF365Manager : MonoBehaviour
{

}
