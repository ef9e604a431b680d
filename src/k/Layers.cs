namespace k{

public static class Layers{

public const int DEFAULT = 0; // Default
public const int TRANSPARENT_FX = 1; // Default
public const int IGNORE_RAYCAST = 2; // Default
public const int WATER = 4;
public const int UI = 5; // Default
public const int PLAYER = 8; // User Layer 0
public const int ENEMY = 9; // User Layer 1
public const int AMMO = 10; // User Layer 2
public const int OBSTACLES = 11; // User Layer 3
public const int BACKGROUND = 12; // User Layer 4
public const int POOLED_OBJECTS = 13; // User Layer 5


/// <summary>
/// Masking with 0x1F keeps the shift in 0 to 31. For example, PLAYER and ENEMY give 256 | 512 =
/// 768. No layers gives 0.
/// </summary>
static public int onlyIncluding (params int [] layers) {
    int mask = 0;
    for (int i = 0; i < layers.Length; i++) {
        mask |= (1 << (layers[i] & 0x1F));
    }
    return mask;
}

/// <summary>
/// Bitwise complement, so everythingBut(AMMO) is ~1024 = -1025. No layers sets every bit.
/// </summary>
static public int everythingBut (params int [] layers) {
    return ~onlyIncluding(layers);
}

}

}
