/* Stand-in for the native FunctionSwitch feature module: keeps the devices it is handed and prints the states it is told to set. */
#include <stdbool.h>
#include <stdio.h>
#include <string.h>

#define MAX_DEVICES 64

static char devices[MAX_DEVICES][256];
static bool ready;

/* Slot holding dev ("" finds a free one), or -1 */
static int find(const char *dev)
{
    for (int i = 0; i < MAX_DEVICES; i++)
    {
        if (strcmp(devices[i], dev) == 0)
        {
            return i;
        }
    }
    return -1;
}

void Feature_Init(void)
{
    ready = true;
}

void Feature_DeInit(void)
{
    memset(devices, 0, sizeof devices);
    ready = false;
}

void Feature_AddDevice(const char *dev)
{
    int i = find(dev) < 0 ? find("") : -1;
    if (i >= 0)
    {
        snprintf(devices[i], sizeof devices[i], "%s", dev);
    }
}

void Feature_RemoveDevice(const char *dev)
{
    int i = find(dev);
    if (i >= 0)
    {
        devices[i][0] = '\0';
    }
}

int Feature_GetModulePid(void)
{
    return 0x1234;
}

bool FunctionSwitch_SetFunctionStates(const char *dev, bool fn, bool media)
{
    if (!ready || !*dev || find(dev) < 0)
    {
        return false;
    }
    printf("FunctionSwitch: %s FN %s, media %s\n", dev, fn ? "on" : "off", media ? "on" : "off");
    fflush(stdout);
    return true;
}
