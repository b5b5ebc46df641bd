/*
 * Base for the game's components, giving each subclass lazy access to the scene's instances of the
 * other managers. Each property searches the scene with FindObjectOfType while its private cache
 * is null, stores the result and returns it. If no such object exists, the property returns null
 * and searches again on the next access.
 */
using UnityEngine;

public class ManagerBase : MonoBehaviour {
    
    private GameManager _gameManager;
    private CameraManager _cameraManager;
    private ColorManager _colorManager;
    private SoundManager _soundManager;
    private ScoreManager _scoreManager;
    private ScaleManager _scaleManager;

    public GameManager gameManager
    {
        get
        {
            if (_gameManager == null)
            {
                // FindObjectOfType scans the whole scene, so caching keeps per-frame users such as
                // CameraManager's FixedUpdate from repeating that search.
                _gameManager = GameObject.FindObjectOfType<GameManager>();
            }
            return _gameManager;
        }
    }

    public CameraManager cameraManager
    {
        get
        {
            if (_cameraManager == null)
            {
                _cameraManager = GameObject.FindObjectOfType<CameraManager>();
            }
            return _cameraManager;
        }
    }

    public ColorManager colorManager
    {
        get
        {
            if (_colorManager == null)
            {
                _colorManager = GameObject.FindObjectOfType<ColorManager>();
            }
            return _colorManager;
        }
    }

    public SoundManager soundManager
    {
        get
        {
            if (_soundManager == null)
            {
                _soundManager = GameObject.FindObjectOfType<SoundManager>();
            }
            return _soundManager;
        }
    }

    public ScoreManager scoreManager
    {
        get
        {
            if (_scoreManager == null)
            {
                _scoreManager = GameObject.FindObjectOfType<ScoreManager>();
            }
            return _scoreManager;
        }
    }

    public ScaleManager scaleManager
    {
        get
        {
            if (_scaleManager == null)
            {
                _scaleManager = GameObject.FindObjectOfType<ScaleManager>();
            }
            return _scaleManager;
        }
    }
}
