/*
 * Holds a fixed table of short video link strings in one public static array.
 */
using UnityEngine;

public class youtube
{
    /// <summary>
    /// Entries hold a host and path only, with no scheme. The field is public, static and not
    /// readonly, so all code shares one array and can replace it or its elements. It has 59
    /// entries, indexed 0 to 58, and any index outside that range throws IndexOutOfRangeException.
    /// </summary>
    public static string[] Link = new string[] { "youtu.be/zIxiEwPjdJQ", "youtu.be/W5D3f5xk1Qw", "youtu.be/oWEcvUEdxQY", "youtu.be/uw5rFligLsk",
    "youtu.be/h3SuTCKKFJM", "youtu.be/b9GJ3zxjXv0", "youtu.be/3dTCtZGp7ak", "youtu.be/EsYJyMYCiAw", "youtu.be/yqmWM3jRTek", "youtu.be/QWgYSqg-zyI",
    "youtu.be/Wtq7N5hBzAo", "youtu.be/LyK5IuNDNVw", "youtu.be/RFw8TxLs4Pg", "youtu.be/w76b9W0p3nY", "youtu.be/HBOiJ_Lj8IQ", "youtu.be/xSTyd3T12pE",
    "youtu.be/ZWMvfe1IG2A", "youtu.be/8QioU7MJRqM", "youtu.be/GbrkQdqhMU4", "youtu.be/mMdvEOToklI", "youtu.be/vTULWcvMtC4", "youtu.be/TjVKN5sj3GU",
    "youtu.be/dOg3Sgr4d0Y", "youtu.be/oNXIu9du-To","youtu.be/APls3VLV1dA", "youtu.be/WBcElr0MBcY", "youtu.be/NEyrW0LIDwM", "youtu.be/UZYQA4KHb-o",
    "youtu.be/jMtYCtYHtCc", "youtu.be/6wuLbGnBx0E", "youtu.be/gnoLd6XcXsU", "youtu.be/2c8fGaP9IOU", "youtu.be/WvZe7osKs38", "youtu.be/NkPNB1T3cnA",
    "youtu.be/RQ5UJwImn94","youtu.be/-D4v3YNir9M", "youtu.be/XbFniEDdppw", "youtu.be/ln714VtaYNM", "youtu.be/cnjExGoGy8M", "youtu.be/jwhDzArY62g",
    "youtu.be/rMZEU8yLIUg", "youtu.be/KJ4K0emlzuM", "youtu.be/9UxYhcDRNjw", "youtu.be/jCj8nTObzG0", "youtu.be/Ie47434_alU", "youtu.be/m6paE4BCIfg",
    "youtu.be/dzKxi6WzlGA", "youtu.be/Jb1kOO6fiGw", "youtu.be/R-11ZsYQ3d0", "youtu.be/HwRjFcyQqw0", "youtu.be/M2mgz-7ftpA", "youtu.be/O7gilwZ_1zg",
    "youtu.be/SC0EK1MUkN8","youtu.be/4WQFxUB6AYo","youtu.be/i44TAyJt-3o","youtu.be/buahitq-grA","youtu.be/tmZk7wC0DUQ","youtu.be/XjNlGnVrZR4","youtu.be/96dyS3mLsDk"};
}
