/*
 * scale_dll.c - stand-in for the scale vendors' native libraries SensorDll.dll (DJ-OS2X) and
 * PS1DLL.dll (DJ-PS1) (stubs/scale, not part of the POS). Built twice from this one file, as
 * libSensorDll.so and libPS1DLL.so; Mono maps DllImport("SensorDll.dll") / ("PS1DLL.dll") to
 * these names when they lie beside the exe or on LD_LIBRARY_PATH.
 *
 * It exports the functions that WeighingDeviceDJOS2X and WeighingDeviceDJPS1 call. The weight
 * comes from the file named by SCALE_WEIGHT_FILE (read again on every reading) or else from
 * SCALE_WEIGHT (kg, e.g. "1.234"). With neither set no scale is attached: opening the port fails.
 *
 * build: gcc -shared -fPIC -O2 -o libSensorDll.so scale_dll.c -lpthread
 *        gcc -shared -fPIC -O2 -o libPS1DLL.so scale_dll.c -lpthread
 */
#include <pthread.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <unistd.h>

typedef int BOOL;

/* DJ-PS1 weight callback: valueType, result, weight, unit, weightStatus */
typedef void (*TOnShowWeight)(int, int, double, const char *, const char *);

static int g_open = 0;
static double g_tare = 0.0;
static TOnShowWeight g_on_show_weight = 0;
static pthread_t g_thread;
static int g_thread_running = 0;

/* 1 when a weight is configured, i.e. a scale is attached */
static int scale_attached(void)
{
    return (getenv("SCALE_WEIGHT_FILE") != 0) || (getenv("SCALE_WEIGHT") != 0);
}

/* gross weight in kg from SCALE_WEIGHT_FILE or SCALE_WEIGHT */
static double read_gross(void)
{
    const char *file = getenv("SCALE_WEIGHT_FILE");
    const char *value = getenv("SCALE_WEIGHT");
    double weight = 0.0;

    if (file)
    {
        FILE *f = fopen(file, "r");
        if (f)
        {
            if (fscanf(f, "%lf", &weight) != 1)
            {
                weight = 0.0;
            }
            fclose(f);
        }
    }
    else if (value)
    {
        weight = atof(value);
    }
    return weight;
}

static double read_net(void)
{
    return read_gross() - g_tare;
}

/* strings handed to managed code are freed by the marshaller, so they are malloc'd */
static char *weight_string(const char *unit)
{
    char buf[64];
    snprintf(buf, sizeof(buf), "%.3f%s", read_net(), unit);
    return strdup(buf);
}

/* ---------------- SensorDll.dll (DJ-OS2X) ---------------- */

BOOL __SetCommMode(unsigned short iMode)
{
    (void)iMode;
    return 1;
}

BOOL __Open(const char *CommName, int BaudRate)
{
    (void)CommName;
    (void)BaudRate;
    g_open = scale_attached();
    return g_open;
}

BOOL __Close(void)
{
    int was_open = g_open;
    g_open = 0;
    return was_open;
}

/* the reading ends in a one-character unit, e.g. "1.234k" */
char *__GetWeight(void)
{
    if (!g_open)
    {
        return strdup("");
    }
    return weight_string("k");
}

BOOL __Zero(const char *Id)
{
    (void)Id;
    if (!g_open)
    {
        return 0;
    }
    g_tare = read_gross();
    return 1;
}

/* ---------------- PS1DLL.dll (DJ-PS1) ---------------- */

static void *ps1_loop(void *arg)
{
    (void)arg;
    while (g_thread_running)
    {
        if (g_open && g_on_show_weight)
        {
            g_on_show_weight(0, 0, read_net(), "kg", "S");
        }
        usleep(200 * 1000);
    }
    return 0;
}

void IniOnShowWeight(TOnShowWeight value)
{
    g_on_show_weight = value;
}

BOOL openport(const char *iCom, int iBaud)
{
    (void)iCom;
    (void)iBaud;
    g_open = scale_attached();
    if (g_open && !g_thread_running)
    {
        g_thread_running = 1;
        pthread_create(&g_thread, 0, ps1_loop, 0);
    }
    return g_open;
}

void closeport(void)
{
    g_open = 0;
    if (g_thread_running)
    {
        g_thread_running = 0;
        pthread_join(g_thread, 0);
    }
}

BOOL ClearZero(void)
{
    if (!g_open)
    {
        return 0;
    }
    g_tare = 0.0;
    return 1;
}

BOOL Peelskin(void)
{
    if (!g_open)
    {
        return 0;
    }
    g_tare = read_gross();
    return 1;
}
