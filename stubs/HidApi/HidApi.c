/*
 * Stand-in for HidApi.dll, the native USB HID layer, together with the DL10MA logger behind it.
 * Built by gcc into libHidApi.so beside DCmALink.exe; Mono finds it for "HidApi.dll", and for
 * "kernel32.dll"'s CloseHandle once it is loaded.
 *
 * The logger is plugged in while the file named by the environment variable DL10MA_MEMORY
 * exists; that file is the logger's 64 KiB memory. Commands (first byte of sendData):
 *   0x01        queue the whole memory, read from the file, as 1024 reports of 64 bytes
 *   0x02, 0x12  end a transfer (what is still queued is dropped)
 *   0x03 y m d h m s  set the clock (year - 2000, binary); answers ACK (0x06) or NAK (0x15)
 */
#include <pthread.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <unistd.h>

#define ID_COUNT_MAX 9
#define VID_DL10MA 0x11AD
#define PID_DL10MA 0x052A
#define REPORT_LEN 65
#define MEMORY_SIZE 65536
#define QUEUE_MAX 2048
#define HANDLE_MAX 4096
#define ERROR_OK 0
#define WAIT_TIMEOUT 258
#define ERROR_DEVICE_NOT_CONNECTED 1167

/* The record that DeviceScanner.deviceInfoUnmanage reads. */
typedef struct {
    intptr_t handle;
    unsigned char devicePathname[256];
    int64_t serialNumber;
} DeviceInfoUnmanage;

static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static unsigned char openHandles[HANDLE_MAX];
static int nextHandle = 1;
static unsigned char queue[QUEUE_MAX][REPORT_LEN];
static int queueHead, queueCount;
static DeviceInfoUnmanage found;
static unsigned char loggerClock[6]; /* the logger's clock: year - 2000, month, day, hour, minute, second */

static int plugged(void)
{
    const char *path = getenv("DL10MA_MEMORY");
    return path != NULL && access(path, F_OK) == 0;
}

static int isOpen(intptr_t handle)
{
    return handle > 0 && handle < HANDLE_MAX && openHandles[handle];
}

static void push(const unsigned char *data, int length)
{
    if (queueCount < QUEUE_MAX) {
        unsigned char *report = queue[(queueHead + queueCount) % QUEUE_MAX];
        memset(report, 0, REPORT_LEN);
        memcpy(report + 1, data, length);
        queueCount++;
    }
}

static int validDate(int year, int month, int day, int hour, int minute, int second)
{
    static const int days[] = { 31, 28, 31, 30, 31, 30, 31, 31, 30, 31, 30, 31 };
    int leap = (year % 4 == 0 && year % 100 != 0) || year % 400 == 0;
    if (month < 1 || month > 12 || day < 1 || hour > 23 || minute > 59 || second > 59) {
        return 0;
    }
    return day <= days[month - 1] + (month == 2 && leap);
}

int openHidApi(const int32_t *vid, const int32_t *pid, const unsigned char *serialFormat, DeviceInfoUnmanage **list)
{
    int i, asked = 0;
    (void)serialFormat;
    *list = &found;
    for (i = 0; i < ID_COUNT_MAX; i++) {
        if (vid[i] == VID_DL10MA && pid[i] == PID_DL10MA) {
            asked = 1;
        }
    }
    if (!asked || !plugged()) {
        return 0;
    }
    pthread_mutex_lock(&lock);
    if (nextHandle >= HANDLE_MAX) {
        nextHandle = 1;
    }
    while (openHandles[nextHandle] && nextHandle < HANDLE_MAX - 1) {
        nextHandle++;
    }
    openHandles[nextHandle] = 1;
    memset(&found, 0, sizeof(found));
    found.handle = nextHandle++;
    strcpy((char *)found.devicePathname, "\\\\?\\hid#vid_11ad&pid_052a#7&1a2b3c4d&0&0000#{4d1e55b2-f16f-11cf-88cb-001111000030}");
    found.serialNumber = 1;
    pthread_mutex_unlock(&lock);
    return 1;
}

int getDmmData(intptr_t handle, int32_t length, unsigned char **buffer)
{
    int wait;
    *buffer = calloc(REPORT_LEN, 1);
    for (wait = 0; wait < 5; wait++) {
        pthread_mutex_lock(&lock);
        if (!isOpen(handle) || !plugged()) {
            queueCount = 0;
            pthread_mutex_unlock(&lock);
            usleep(50000);
            return ERROR_DEVICE_NOT_CONNECTED;
        }
        if (queueCount > 0) {
            /* a full-speed interrupt endpoint gives at most one report per 1 ms frame */
            usleep(1000);
            memcpy(*buffer, queue[queueHead], length < REPORT_LEN ? length : REPORT_LEN);
            queueHead = (queueHead + 1) % QUEUE_MAX;
            queueCount--;
            pthread_mutex_unlock(&lock);
            return ERROR_OK;
        }
        pthread_mutex_unlock(&lock);
        usleep(10000);
    }
    return WAIT_TIMEOUT;
}

int sendData(intptr_t handle, int32_t length, const unsigned char *data)
{
    int result = ERROR_OK;
    pthread_mutex_lock(&lock);
    if (!isOpen(handle) || !plugged() || length < 1) {
        result = ERROR_DEVICE_NOT_CONNECTED;
    } else if (data[0] == 0x01) {
        unsigned char memory[MEMORY_SIZE];
        FILE *file = fopen(getenv("DL10MA_MEMORY"), "rb");
        int i;
        memset(memory, 0xFF, sizeof(memory));
        if (file != NULL) {
            size_t got = fread(memory, 1, sizeof(memory), file);
            (void)got; /* a short file leaves the rest 0xFF, as unused memory */
            fclose(file);
        }
        queueHead = queueCount = 0;
        for (i = 0; i < MEMORY_SIZE; i += 64) {
            push(memory + i, 64);
        }
    } else if (data[0] == 0x02 || data[0] == 0x12) {
        queueCount = 0;
    } else if (data[0] == 0x03 && length >= 7) {
        unsigned char answer = 0x15;
        if (validDate(2000 + data[1], data[2], data[3], data[4], data[5], data[6])) {
            memcpy(loggerClock, data + 1, sizeof(loggerClock));
            answer = 0x06;
        }
        push(&answer, 1);
    }
    pthread_mutex_unlock(&lock);
    return result;
}

int CloseHandle(intptr_t handle)
{
    int result;
    pthread_mutex_lock(&lock);
    result = isOpen(handle);
    if (result) {
        openHandles[handle] = 0;
    }
    pthread_mutex_unlock(&lock);
    return result;
}
