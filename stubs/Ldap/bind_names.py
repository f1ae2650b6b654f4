"""Stand-in for Active Directory's bind by account name (part of the AD stand-in in stubs/Ldap).

AD takes a simple bind whose name is a userPrincipalName (jdoe@melnelin.local), a sAMAccountName
(jdoe) or DOMAIN\\sAMAccountName; slapd takes only DNs. This relay listens where the program's LDAP
path points and passes the LDAP stream to slapd unchanged, except the name of a BindRequest that is
not a DN: that name is replaced by the DN of the entry in the directory LDIF that holds it as
userPrincipalName or sAMAccountName (a name no entry holds is passed on, and slapd refuses it).

usage: python3 bind_names.py LISTEN_HOST LISTEN_PORT SLAPD_HOST SLAPD_PORT DIRECTORY_LDIF
"""
import asyncio
import sys


def read_names(path):
    """Maps each userPrincipalName and sAMAccountName (lower case) in the LDIF to its entry's DN."""
    names = {}
    with open(path, encoding="utf-8") as f:
        text = f.read().replace("\n ", "")  # LDIF continuation lines
    for block in text.split("\n\n"):
        dn, keys = None, []
        for line in block.splitlines():
            if line.startswith("#") or ":" not in line:
                continue
            attr, value = line.split(":", 1)
            attr, value = attr.strip().lower(), value.strip()
            if attr == "dn":
                dn = value
            elif attr in ("userprincipalname", "samaccountname"):
                keys.append(value.lower())
        if dn:
            for k in keys:
                names[k] = dn
    return names


def ber_length(data, i):
    """Reads a BER length at data[i]: returns (length, index after it), or None if incomplete."""
    if i >= len(data):
        return None
    first = data[i]
    if first < 0x80:
        return first, i + 1
    n = first & 0x7F
    if i + 1 + n > len(data):
        return None
    return int.from_bytes(data[i + 1:i + 1 + n], "big"), i + 1 + n


def ber(tag, content):
    n = len(content)
    if n < 0x80:
        head = bytes([n])
    else:
        b = n.to_bytes((n.bit_length() + 7) // 8, "big")
        head = bytes([0x80 | len(b)]) + b
    return bytes([tag]) + head + content


def tlv(data, i):
    """Returns (tag, content start, end) of the element at data[i]."""
    length, start = ber_length(data, i + 1)
    return data[i], start, start + length


def rewrite_bind(message, names):
    """message: one whole LDAPMessage. Returns it with a BindRequest's account name made a DN."""
    _, body, end = tlv(message, 0)
    _, _, after_id = tlv(message, body)                # messageID
    op_tag, op_start, op_end = tlv(message, after_id)
    if op_tag != 0x60:                                 # [APPLICATION 0] BindRequest
        return message
    _, _, after_version = tlv(message, op_start)       # version
    _, name_start, name_end = tlv(message, after_version)
    name = message[name_start:name_end].decode("utf-8", "replace")
    if not name or "=" in name:
        return message
    key = name.split("\\", 1)[1] if "\\" in name else name
    dn = names.get(key.lower())
    if dn is None:
        return message
    op = ber(0x60, message[op_start:after_version] + ber(0x04, dn.encode("utf-8"))
             + message[name_end:op_end])
    return ber(0x30, message[body:after_id] + op + message[op_end:end])


async def client_to_server(reader, writer, names):
    data = b""
    while True:
        chunk = await reader.read(65536)
        if not chunk:
            break
        data += chunk
        while True:
            head = ber_length(data, 1) if data else None
            if head is None or head[1] + head[0] > len(data):
                break
            end = head[1] + head[0]
            writer.write(rewrite_bind(data[:end], names))
            data = data[end:]
        await writer.drain()
    writer.close()


async def server_to_client(reader, writer):
    while True:
        chunk = await reader.read(65536)
        if not chunk:
            break
        writer.write(chunk)
        await writer.drain()
    writer.close()


async def main():
    host, port, slapd_host, slapd_port, ldif = sys.argv[1:6]
    names = read_names(ldif)

    async def serve(client_reader, client_writer):
        try:
            server_reader, server_writer = await asyncio.open_connection(slapd_host, int(slapd_port))
        except OSError:
            client_writer.close()
            return
        await asyncio.gather(client_to_server(client_reader, server_writer, names),
                             server_to_client(server_reader, client_writer),
                             return_exceptions=True)

    server = await asyncio.start_server(serve, host, int(port))
    print("bind-name relay on %s:%s -> slapd %s:%s (%d names)" % (host, port, slapd_host, slapd_port,
                                                                  len(names)), flush=True)
    async with server:
        await server.serve_forever()


if __name__ == "__main__":
    asyncio.run(main())
